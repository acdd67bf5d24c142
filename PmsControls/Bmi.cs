/*
 * Computes body mass index and body surface area from weight and height on Calculate, reading both
 * through CalculatorInput.Read so that a rejected value leaves the result blank.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// Body mass index = weight (kg) / height (m) squared; body surface area (Mosteller) =
    /// square root of (height (cm) x weight (kg) / 3600).
    /// </summary>
    public class Bmi : UserControl
    {
        private Label lblWeight;
        private Label lblHeight;
        private PMSNumericTextBox txtWeight;
        private PMSNumericTextBox txtHeight;
        private Button btnCalculate;
        private Label lblResult;

        public Bmi()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            lblResult.Text = string.Empty;
            double[] v = CalculatorInput.Read(true, txtWeight, txtHeight);
            if (v == null) return;
            // Height is entered in centimetres; e.g. 70 kg and 175 cm give 1.75 m, BMI 70 / 3.0625
            // = 22.9 and surface area sqrt(12250 / 3600) = 1.84.
            double metres = v[1] / 100;
            lblResult.Text = string.Format("BMI: {0:0.0} kg/m²\nBody surface area: {1:0.00} m²",
                v[0] / (metres * metres), Math.Sqrt(v[1] * v[0] / 3600));
        }

        private void InitializeComponent()
        {
            this.lblWeight = new Label();
            this.lblHeight = new Label();
            this.txtWeight = new PMSNumericTextBox();
            this.txtHeight = new PMSNumericTextBox();
            this.btnCalculate = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            // 
            // lblWeight
            // 
            this.lblWeight.AutoSize = true;
            this.lblWeight.Location = new Point(20, 20);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Text = "Weight (kg)";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new Point(20, 50);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Text = "Height (cm)";
            // 
            // txtWeight
            // 
            this.txtWeight.Location = new Point(200, 17);
            this.txtWeight.MaxLength = 6;
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Size = new Size(100, 20);
            this.txtWeight.TabIndex = 0;
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new Point(200, 47);
            this.txtHeight.MaxLength = 6;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new Size(100, 20);
            this.txtHeight.TabIndex = 1;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new Point(200, 80);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new Size(100, 25);
            this.btnCalculate.TabIndex = 2;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.Click += new EventHandler(this.btnCalculate_Click);
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblResult.Location = new Point(20, 120);
            this.lblResult.Name = "lblResult";
            // 
            // Bmi
            // 
            this.Controls.Add(this.lblWeight);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblResult);
            this.Name = "Bmi";
            this.Size = new Size(440, 200);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
