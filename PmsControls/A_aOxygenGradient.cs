/*
 * Computes the alveolar-arterial oxygen gradient from three numeric boxes and shows it to one
 * decimal place. FiO2 is typed as a percentage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// A-a oxygen gradient = alveolar PO2 - arterial PO2, where alveolar PO2 =
    /// FiO2 x (760 - 47) - PaCO2 / 0.8 (sea level, water vapour 47 mmHg, quotient 0.8).
    /// </summary>
    public class A_aOxygenGradient : UserControl
    {
        private Label lblFiO2;
        private Label lblPaO2;
        private Label lblPaCO2;
        private PMSNumericTextBox txtFiO2;
        private PMSNumericTextBox txtPaO2;
        private PMSNumericTextBox txtPaCO2;
        private Button btnCalculate;
        private Label lblResult;

        public A_aOxygenGradient()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // The label is cleared first, so input that CalculatorInput.Read rejects leaves no
            // stale result.
            lblResult.Text = string.Empty;
            double[] v = CalculatorInput.Read(true, txtFiO2, txtPaO2, txtPaCO2);
            if (v == null) return;
            // Example: FiO2 21, PaO2 90 and PaCO2 40 give 0.21 × 713 − 50 = 99.73, and 99.73 − 90
            // shows 9.7 mmHg.
            double alveolar = v[0] / 100 * (760 - 47) - v[2] / 0.8;
            lblResult.Text = string.Format("A-a gradient: {0:0.0} mmHg", alveolar - v[1]);
        }

        private void InitializeComponent()
        {
            this.lblFiO2 = new Label();
            this.lblPaO2 = new Label();
            this.lblPaCO2 = new Label();
            this.txtFiO2 = new PMSNumericTextBox();
            this.txtPaO2 = new PMSNumericTextBox();
            this.txtPaCO2 = new PMSNumericTextBox();
            this.btnCalculate = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            // 
            // lblFiO2
            // 
            this.lblFiO2.AutoSize = true;
            this.lblFiO2.Location = new Point(20, 20);
            this.lblFiO2.Name = "lblFiO2";
            this.lblFiO2.Text = "FiO2 (%)";
            // 
            // lblPaO2
            // 
            this.lblPaO2.AutoSize = true;
            this.lblPaO2.Location = new Point(20, 50);
            this.lblPaO2.Name = "lblPaO2";
            this.lblPaO2.Text = "PaO2 (mmHg)";
            // 
            // lblPaCO2
            // 
            this.lblPaCO2.AutoSize = true;
            this.lblPaCO2.Location = new Point(20, 80);
            this.lblPaCO2.Name = "lblPaCO2";
            this.lblPaCO2.Text = "PaCO2 (mmHg)";
            // 
            // txtFiO2
            // 
            this.txtFiO2.Location = new Point(200, 17);
            this.txtFiO2.MaxLength = 5;
            this.txtFiO2.Name = "txtFiO2";
            this.txtFiO2.Size = new Size(100, 20);
            this.txtFiO2.TabIndex = 0;
            // 
            // txtPaO2
            // 
            this.txtPaO2.Location = new Point(200, 47);
            this.txtPaO2.MaxLength = 6;
            this.txtPaO2.Name = "txtPaO2";
            this.txtPaO2.Size = new Size(100, 20);
            this.txtPaO2.TabIndex = 1;
            // 
            // txtPaCO2
            // 
            this.txtPaCO2.Location = new Point(200, 77);
            this.txtPaCO2.MaxLength = 6;
            this.txtPaCO2.Name = "txtPaCO2";
            this.txtPaCO2.Size = new Size(100, 20);
            this.txtPaCO2.TabIndex = 2;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new Point(200, 110);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new Size(100, 25);
            this.btnCalculate.TabIndex = 3;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.Click += new EventHandler(this.btnCalculate_Click);
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblResult.Location = new Point(20, 150);
            this.lblResult.Name = "lblResult";
            // 
            // A_aOxygenGradient
            // 
            this.Controls.Add(this.lblFiO2);
            this.Controls.Add(this.lblPaO2);
            this.Controls.Add(this.lblPaCO2);
            this.Controls.Add(this.txtFiO2);
            this.Controls.Add(this.txtPaO2);
            this.Controls.Add(this.txtPaCO2);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblResult);
            this.Name = "A_aOxygenGradient";
            this.Size = new Size(550, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
