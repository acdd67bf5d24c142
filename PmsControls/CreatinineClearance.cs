/*
 * Computes Cockcroft-Gault creatinine clearance from age, weight and serum creatinine on
 * Calculate, applying the female factor from the sex drop-down, which starts on Male.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// Cockcroft-Gault: creatinine clearance (mL/min) = (140 - age) x weight (kg) /
    /// (72 x serum creatinine (mg/dL)), times 0.85 for a woman.
    /// </summary>
    public class CreatinineClearance : UserControl
    {
        private Label lblAge;
        private Label lblWeight;
        private Label lblCreatinine;
        private Label lblSex;
        private PMSNumericTextBox txtAge;
        private PMSNumericTextBox txtWeight;
        private PMSNumericTextBox txtCreatinine;
        private ComboBox cmbSex;
        private Button btnCalculate;
        private Label lblResult;

        public CreatinineClearance()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            lblResult.Text = string.Empty;
            // Read rejects values at or below zero, so the creatinine divisor is never zero; age
            // is not capped, so 140 or more gives zero or less.
            double[] v = CalculatorInput.Read(true, txtAge, txtWeight, txtCreatinine);
            if (v == null) return;
            // E.g. age 60, 70 kg and creatinine 1.0 give 80 x 70 / 72 = 77.8 mL/min, or 66.1 for a
            // woman.
            double clearance = (140 - v[0]) * v[1] / (72 * v[2]);
            if (cmbSex.Text == "Female") clearance = clearance * 0.85;
            lblResult.Text = string.Format("Creatinine clearance: {0:0.0} mL/min", clearance);
        }

        private void InitializeComponent()
        {
            this.lblAge = new Label();
            this.lblWeight = new Label();
            this.lblCreatinine = new Label();
            this.lblSex = new Label();
            this.txtAge = new PMSNumericTextBox();
            this.txtWeight = new PMSNumericTextBox();
            this.txtCreatinine = new PMSNumericTextBox();
            this.cmbSex = new ComboBox();
            this.btnCalculate = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            // 
            // lblAge
            // 
            this.lblAge.AutoSize = true;
            this.lblAge.Location = new Point(20, 20);
            this.lblAge.Name = "lblAge";
            this.lblAge.Text = "Age (years)";
            // 
            // lblWeight
            // 
            this.lblWeight.AutoSize = true;
            this.lblWeight.Location = new Point(20, 50);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Text = "Weight (kg)";
            // 
            // lblCreatinine
            // 
            this.lblCreatinine.AutoSize = true;
            this.lblCreatinine.Location = new Point(20, 80);
            this.lblCreatinine.Name = "lblCreatinine";
            this.lblCreatinine.Text = "Serum creatinine (mg/dL)";
            // 
            // lblSex
            // 
            this.lblSex.AutoSize = true;
            this.lblSex.Location = new Point(20, 110);
            this.lblSex.Name = "lblSex";
            this.lblSex.Text = "Sex";
            // 
            // txtAge
            // 
            this.txtAge.Location = new Point(200, 17);
            this.txtAge.MaxLength = 3;
            this.txtAge.Name = "txtAge";
            this.txtAge.Size = new Size(100, 20);
            this.txtAge.TabIndex = 0;
            // 
            // txtWeight
            // 
            this.txtWeight.Location = new Point(200, 47);
            this.txtWeight.MaxLength = 6;
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Size = new Size(100, 20);
            this.txtWeight.TabIndex = 1;
            // 
            // txtCreatinine
            // 
            this.txtCreatinine.Location = new Point(200, 77);
            this.txtCreatinine.MaxLength = 6;
            this.txtCreatinine.Name = "txtCreatinine";
            this.txtCreatinine.Size = new Size(100, 20);
            this.txtCreatinine.TabIndex = 2;
            // 
            // cmbSex
            // 
            this.cmbSex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSex.Items.AddRange(new object[] { "Male", "Female" });
            this.cmbSex.Location = new Point(200, 107);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new Size(100, 21);
            this.cmbSex.TabIndex = 3;
            this.cmbSex.SelectedIndex = 0;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new Point(200, 140);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new Size(100, 25);
            this.btnCalculate.TabIndex = 4;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.Click += new EventHandler(this.btnCalculate_Click);
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblResult.Location = new Point(20, 180);
            this.lblResult.Name = "lblResult";
            // 
            // CreatinineClearance
            // 
            this.Controls.Add(this.lblAge);
            this.Controls.Add(this.lblWeight);
            this.Controls.Add(this.lblCreatinine);
            this.Controls.Add(this.lblSex);
            this.Controls.Add(this.txtAge);
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(this.txtCreatinine);
            this.Controls.Add(this.cmbSex);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblResult);
            this.Name = "CreatinineClearance";
            this.Size = new Size(440, 230);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
