/*
 * Computes the anion gap from three numeric boxes and shows it in a bold label. Input that
 * CalculatorInput.Read rejects leaves the label blank.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// Anion gap = sodium - (chloride + bicarbonate), in mEq/L.
    /// </summary>
    public class AnionGap : UserControl
    {
        private Label lblSodium;
        private Label lblChloride;
        private Label lblBicarbonate;
        private PMSNumericTextBox txtSodium;
        private PMSNumericTextBox txtChloride;
        private PMSNumericTextBox txtBicarbonate;
        private Button btnCalculate;
        private Label lblResult;

        public AnionGap()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            lblResult.Text = string.Empty;
            double[] v = CalculatorInput.Read(false, txtSodium, txtChloride, txtBicarbonate);
            if (v == null) return;
            // The 0.# format drops a zero decimal: 140 − (104 + 24) shows 12, while 140 − (104 +
            // 23.5) shows 12.5.
            lblResult.Text = string.Format("Anion gap: {0:0.#} mEq/L", v[0] - (v[1] + v[2]));
        }

        private void InitializeComponent()
        {
            this.lblSodium = new Label();
            this.lblChloride = new Label();
            this.lblBicarbonate = new Label();
            this.txtSodium = new PMSNumericTextBox();
            this.txtChloride = new PMSNumericTextBox();
            this.txtBicarbonate = new PMSNumericTextBox();
            this.btnCalculate = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            // 
            // lblSodium
            // 
            this.lblSodium.AutoSize = true;
            this.lblSodium.Location = new Point(20, 20);
            this.lblSodium.Name = "lblSodium";
            this.lblSodium.Text = "Sodium (mEq/L)";
            // 
            // lblChloride
            // 
            this.lblChloride.AutoSize = true;
            this.lblChloride.Location = new Point(20, 50);
            this.lblChloride.Name = "lblChloride";
            this.lblChloride.Text = "Chloride (mEq/L)";
            // 
            // lblBicarbonate
            // 
            this.lblBicarbonate.AutoSize = true;
            this.lblBicarbonate.Location = new Point(20, 80);
            this.lblBicarbonate.Name = "lblBicarbonate";
            this.lblBicarbonate.Text = "Bicarbonate (mEq/L)";
            // 
            // txtSodium
            // 
            this.txtSodium.Location = new Point(200, 17);
            this.txtSodium.MaxLength = 6;
            this.txtSodium.Name = "txtSodium";
            this.txtSodium.Size = new Size(100, 20);
            this.txtSodium.TabIndex = 0;
            // 
            // txtChloride
            // 
            this.txtChloride.Location = new Point(200, 47);
            this.txtChloride.MaxLength = 6;
            this.txtChloride.Name = "txtChloride";
            this.txtChloride.Size = new Size(100, 20);
            this.txtChloride.TabIndex = 1;
            // 
            // txtBicarbonate
            // 
            this.txtBicarbonate.Location = new Point(200, 77);
            this.txtBicarbonate.MaxLength = 6;
            this.txtBicarbonate.Name = "txtBicarbonate";
            this.txtBicarbonate.Size = new Size(100, 20);
            this.txtBicarbonate.TabIndex = 2;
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
            // AnionGap
            // 
            this.Controls.Add(this.lblSodium);
            this.Controls.Add(this.lblChloride);
            this.Controls.Add(this.lblBicarbonate);
            this.Controls.Add(this.txtSodium);
            this.Controls.Add(this.txtChloride);
            this.Controls.Add(this.txtBicarbonate);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblResult);
            this.Name = "AnionGap";
            this.Size = new Size(440, 200);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
