/*
 * Computes a MELD score from three typed values and shows it, as a whole number, in the result
 * label. InitializeComponent builds and places the controls and wires Calculate to
 * btnCalculate_Click. That handler reads the boxes through CalculatorInput.Read and stops if it
 * returns null. It then takes v[0], v[1] and v[2] as bilirubin, INR and creatinine, the order in
 * which they are passed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// MELD score = 10 x (0.957 x ln(creatinine) + 0.378 x ln(bilirubin) + 1.120 x ln(INR) + 0.643),
    /// the sum rounded to one decimal first. Values under 1 count as 1; creatinine is capped at 4,
    /// and counts as 4 after dialysis twice in the past week. The score is capped at 40.
    /// </summary>
    public class MELD : UserControl
    {
        private Label lblBilirubin;
        private Label lblINR;
        private Label lblCreatinine;
        private PMSNumericTextBox txtBilirubin;
        private PMSNumericTextBox txtINR;
        private PMSNumericTextBox txtCreatinine;
        private CheckBox chkDialysis;
        private Button btnCalculate;
        private Label lblResult;

        public MELD()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // Cleared first, so that a failed read shows no score from an earlier click.
            lblResult.Text = string.Empty;
            double[] v = CalculatorInput.Read(true, txtBilirubin, txtINR, txtCreatinine);
            if (v == null) return;
            double creatinine = chkDialysis.Checked ? 4 : Math.Min(Math.Max(v[2], 1), 4);
            double sum = 0.957 * Math.Log(creatinine) + 0.378 * Math.Log(Math.Max(v[0], 1))
                + 1.120 * Math.Log(Math.Max(v[1], 1)) + 0.643;
            // Example: bilirubin 2, INR 1.5 and creatinine 1.2 give 0.2620 + 0.4541 + 0.1745 +
            // 0.643 = 1.5336, which rounds to 1.5, so the score is 15.
            double score = Math.Min(10 * Math.Round(sum, 1, MidpointRounding.AwayFromZero), 40);
            lblResult.Text = string.Format("MELD score: {0:0}", score);
        }

        private void InitializeComponent()
        {
            this.lblBilirubin = new Label();
            this.lblINR = new Label();
            this.lblCreatinine = new Label();
            this.txtBilirubin = new PMSNumericTextBox();
            this.txtINR = new PMSNumericTextBox();
            this.txtCreatinine = new PMSNumericTextBox();
            this.chkDialysis = new CheckBox();
            this.btnCalculate = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            // 
            // lblBilirubin
            // 
            this.lblBilirubin.AutoSize = true;
            this.lblBilirubin.Location = new Point(20, 20);
            this.lblBilirubin.Name = "lblBilirubin";
            this.lblBilirubin.Text = "Bilirubin (mg/dL)";
            // 
            // lblINR
            // 
            this.lblINR.AutoSize = true;
            this.lblINR.Location = new Point(20, 50);
            this.lblINR.Name = "lblINR";
            this.lblINR.Text = "INR";
            // 
            // lblCreatinine
            // 
            this.lblCreatinine.AutoSize = true;
            this.lblCreatinine.Location = new Point(20, 80);
            this.lblCreatinine.Name = "lblCreatinine";
            this.lblCreatinine.Text = "Creatinine (mg/dL)";
            // 
            // txtBilirubin
            // 
            this.txtBilirubin.Location = new Point(200, 17);
            this.txtBilirubin.MaxLength = 6;
            this.txtBilirubin.Name = "txtBilirubin";
            this.txtBilirubin.Size = new Size(100, 20);
            this.txtBilirubin.TabIndex = 0;
            // 
            // txtINR
            // 
            this.txtINR.Location = new Point(200, 47);
            this.txtINR.MaxLength = 6;
            this.txtINR.Name = "txtINR";
            this.txtINR.Size = new Size(100, 20);
            this.txtINR.TabIndex = 1;
            // 
            // txtCreatinine
            // 
            this.txtCreatinine.Location = new Point(200, 77);
            this.txtCreatinine.MaxLength = 6;
            this.txtCreatinine.Name = "txtCreatinine";
            this.txtCreatinine.Size = new Size(100, 20);
            this.txtCreatinine.TabIndex = 2;
            // 
            // chkDialysis
            // 
            this.chkDialysis.AutoSize = true;
            this.chkDialysis.Location = new Point(20, 110);
            this.chkDialysis.Name = "chkDialysis";
            this.chkDialysis.TabIndex = 3;
            this.chkDialysis.Text = "Dialysis twice in the past week";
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
            // MELD
            // 
            this.Controls.Add(this.lblBilirubin);
            this.Controls.Add(this.lblINR);
            this.Controls.Add(this.lblCreatinine);
            this.Controls.Add(this.txtBilirubin);
            this.Controls.Add(this.txtINR);
            this.Controls.Add(this.txtCreatinine);
            this.Controls.Add(this.chkDialysis);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblResult);
            this.Name = "MELD";
            this.Size = new Size(520, 230);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
