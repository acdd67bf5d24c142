/*
 * Computes fractional excretion of sodium from four lab values on Calculate, reading them in the
 * order serum sodium, urine sodium, serum creatinine, urine creatinine through
 * CalculatorInput.Read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// Fractional excretion of sodium (%) = (urine sodium x serum creatinine) /
    /// (serum sodium x urine creatinine) x 100.
    /// </summary>
    public class FractionalExcretionOfSodium : UserControl
    {
        private Label lblSerumSodium;
        private Label lblUrineSodium;
        private Label lblSerumCreatinine;
        private Label lblUrineCreatinine;
        private PMSNumericTextBox txtSerumSodium;
        private PMSNumericTextBox txtUrineSodium;
        private PMSNumericTextBox txtSerumCreatinine;
        private PMSNumericTextBox txtUrineCreatinine;
        private Button btnCalculate;
        private Label lblResult;

        public FractionalExcretionOfSodium()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            lblResult.Text = string.Empty;
            double[] v = CalculatorInput.Read(true, txtSerumSodium, txtUrineSodium, txtSerumCreatinine, txtUrineCreatinine);
            if (v == null) return;
            // Indexes follow the order of boxes passed to Read: v[1] urine sodium, v[2] serum
            // creatinine, v[0] serum sodium, v[3] urine creatinine; e.g. 140, 20, 1.0, 100 give 20
            // x 1 / (140 x 100) x 100 = 0.14 %.
            lblResult.Text = string.Format("FENa: {0:0.00} %", v[1] * v[2] / (v[0] * v[3]) * 100);
        }

        private void InitializeComponent()
        {
            this.lblSerumSodium = new Label();
            this.lblUrineSodium = new Label();
            this.lblSerumCreatinine = new Label();
            this.lblUrineCreatinine = new Label();
            this.txtSerumSodium = new PMSNumericTextBox();
            this.txtUrineSodium = new PMSNumericTextBox();
            this.txtSerumCreatinine = new PMSNumericTextBox();
            this.txtUrineCreatinine = new PMSNumericTextBox();
            this.btnCalculate = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            // 
            // lblSerumSodium
            // 
            this.lblSerumSodium.AutoSize = true;
            this.lblSerumSodium.Location = new Point(20, 20);
            this.lblSerumSodium.Name = "lblSerumSodium";
            this.lblSerumSodium.Text = "Serum sodium (mEq/L)";
            // 
            // lblUrineSodium
            // 
            this.lblUrineSodium.AutoSize = true;
            this.lblUrineSodium.Location = new Point(20, 50);
            this.lblUrineSodium.Name = "lblUrineSodium";
            this.lblUrineSodium.Text = "Urine sodium (mEq/L)";
            // 
            // lblSerumCreatinine
            // 
            this.lblSerumCreatinine.AutoSize = true;
            this.lblSerumCreatinine.Location = new Point(20, 80);
            this.lblSerumCreatinine.Name = "lblSerumCreatinine";
            this.lblSerumCreatinine.Text = "Serum creatinine (mg/dL)";
            // 
            // lblUrineCreatinine
            // 
            this.lblUrineCreatinine.AutoSize = true;
            this.lblUrineCreatinine.Location = new Point(20, 110);
            this.lblUrineCreatinine.Name = "lblUrineCreatinine";
            this.lblUrineCreatinine.Text = "Urine creatinine (mg/dL)";
            // 
            // txtSerumSodium
            // 
            this.txtSerumSodium.Location = new Point(200, 17);
            this.txtSerumSodium.MaxLength = 6;
            this.txtSerumSodium.Name = "txtSerumSodium";
            this.txtSerumSodium.Size = new Size(100, 20);
            this.txtSerumSodium.TabIndex = 0;
            // 
            // txtUrineSodium
            // 
            this.txtUrineSodium.Location = new Point(200, 47);
            this.txtUrineSodium.MaxLength = 6;
            this.txtUrineSodium.Name = "txtUrineSodium";
            this.txtUrineSodium.Size = new Size(100, 20);
            this.txtUrineSodium.TabIndex = 1;
            // 
            // txtSerumCreatinine
            // 
            this.txtSerumCreatinine.Location = new Point(200, 77);
            this.txtSerumCreatinine.MaxLength = 6;
            this.txtSerumCreatinine.Name = "txtSerumCreatinine";
            this.txtSerumCreatinine.Size = new Size(100, 20);
            this.txtSerumCreatinine.TabIndex = 2;
            // 
            // txtUrineCreatinine
            // 
            this.txtUrineCreatinine.Location = new Point(200, 107);
            this.txtUrineCreatinine.MaxLength = 6;
            this.txtUrineCreatinine.Name = "txtUrineCreatinine";
            this.txtUrineCreatinine.Size = new Size(100, 20);
            this.txtUrineCreatinine.TabIndex = 3;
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
            // FractionalExcretionOfSodium
            // 
            this.Controls.Add(this.lblSerumSodium);
            this.Controls.Add(this.lblUrineSodium);
            this.Controls.Add(this.lblSerumCreatinine);
            this.Controls.Add(this.lblUrineCreatinine);
            this.Controls.Add(this.txtSerumSodium);
            this.Controls.Add(this.txtUrineSodium);
            this.Controls.Add(this.txtSerumCreatinine);
            this.Controls.Add(this.txtUrineCreatinine);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblResult);
            this.Name = "FractionalExcretionOfSodium";
            this.Size = new Size(440, 230);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
