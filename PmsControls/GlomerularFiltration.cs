/*
 * Computes MDRD glomerular filtration from serum creatinine and age on Calculate, then applies the
 * female and black multipliers chosen in two drop-downs that start on Male and Other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// MDRD: GFR (mL/min/1.73 m²) = 175 x creatinine (mg/dL) ^ -1.154 x age ^ -0.203, times 0.742
    /// for a woman and 1.212 for a black patient.
    /// </summary>
    public class GlomerularFiltration : UserControl
    {
        private Label lblCreatinine;
        private Label lblAge;
        private Label lblSex;
        private Label lblRace;
        private PMSNumericTextBox txtCreatinine;
        private PMSNumericTextBox txtAge;
        private ComboBox cmbSex;
        private ComboBox cmbRace;
        private Button btnCalculate;
        private Label lblResult;

        public GlomerularFiltration()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            lblResult.Text = string.Empty;
            // Values must be above zero, since Math.Pow with a negative exponent gives infinity at
            // zero.
            double[] v = CalculatorInput.Read(true, txtCreatinine, txtAge);
            if (v == null) return;
            // E.g. creatinine 1.0 and age 60 give 175 x 1 x 0.4356 = 76.2, or 56.6 for a woman.
            double gfr = 175 * Math.Pow(v[0], -1.154) * Math.Pow(v[1], -0.203);
            if (cmbSex.Text == "Female") gfr = gfr * 0.742;
            if (cmbRace.Text == "Black") gfr = gfr * 1.212;
            lblResult.Text = string.Format("GFR: {0:0.0} mL/min/1.73 m²", gfr);
        }

        private void InitializeComponent()
        {
            this.lblCreatinine = new Label();
            this.lblAge = new Label();
            this.lblSex = new Label();
            this.lblRace = new Label();
            this.txtCreatinine = new PMSNumericTextBox();
            this.txtAge = new PMSNumericTextBox();
            this.cmbSex = new ComboBox();
            this.cmbRace = new ComboBox();
            this.btnCalculate = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            // 
            // lblCreatinine
            // 
            this.lblCreatinine.AutoSize = true;
            this.lblCreatinine.Location = new Point(20, 20);
            this.lblCreatinine.Name = "lblCreatinine";
            this.lblCreatinine.Text = "Serum creatinine (mg/dL)";
            // 
            // lblAge
            // 
            this.lblAge.AutoSize = true;
            this.lblAge.Location = new Point(20, 50);
            this.lblAge.Name = "lblAge";
            this.lblAge.Text = "Age (years)";
            // 
            // lblSex
            // 
            this.lblSex.AutoSize = true;
            this.lblSex.Location = new Point(20, 80);
            this.lblSex.Name = "lblSex";
            this.lblSex.Text = "Sex";
            // 
            // lblRace
            // 
            this.lblRace.AutoSize = true;
            this.lblRace.Location = new Point(20, 110);
            this.lblRace.Name = "lblRace";
            this.lblRace.Text = "Race";
            // 
            // txtCreatinine
            // 
            this.txtCreatinine.Location = new Point(200, 17);
            this.txtCreatinine.MaxLength = 6;
            this.txtCreatinine.Name = "txtCreatinine";
            this.txtCreatinine.Size = new Size(100, 20);
            this.txtCreatinine.TabIndex = 0;
            // 
            // txtAge
            // 
            this.txtAge.Location = new Point(200, 47);
            this.txtAge.MaxLength = 3;
            this.txtAge.Name = "txtAge";
            this.txtAge.Size = new Size(100, 20);
            this.txtAge.TabIndex = 1;
            // 
            // cmbSex
            // 
            this.cmbSex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSex.Items.AddRange(new object[] { "Male", "Female" });
            this.cmbSex.Location = new Point(200, 77);
            this.cmbSex.Name = "cmbSex";
            this.cmbSex.Size = new Size(100, 21);
            this.cmbSex.TabIndex = 2;
            this.cmbSex.SelectedIndex = 0;
            // 
            // cmbRace
            // 
            this.cmbRace.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRace.Items.AddRange(new object[] { "Other", "Black" });
            this.cmbRace.Location = new Point(200, 107);
            this.cmbRace.Name = "cmbRace";
            this.cmbRace.Size = new Size(100, 21);
            this.cmbRace.TabIndex = 3;
            this.cmbRace.SelectedIndex = 0;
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
            // GlomerularFiltration
            // 
            this.Controls.Add(this.lblCreatinine);
            this.Controls.Add(this.lblAge);
            this.Controls.Add(this.lblSex);
            this.Controls.Add(this.lblRace);
            this.Controls.Add(this.txtCreatinine);
            this.Controls.Add(this.txtAge);
            this.Controls.Add(this.cmbSex);
            this.Controls.Add(this.cmbRace);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblResult);
            this.Name = "GlomerularFiltration";
            this.Size = new Size(550, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
