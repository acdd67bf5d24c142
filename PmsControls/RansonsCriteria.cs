/*
 * Counts how many of eleven Ranson thresholds the entered values meet and shows that count with a
 * mortality band. InitializeComponent lays out the admission and 48-hour fields and wires
 * Calculate to btnCalculate_Click. That handler clears the result, reads all eleven boxes through
 * CalculatorInput.Read and stops if it returns null. Each value is compared with the limit at the
 * same index. The order of the boxes passed to Read, the limit array and the indices 7 and 8 must
 * therefore change together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// Ranson's criteria for pancreatitis: one point for each of age over 55, WBC over 16000,
    /// glucose over 200 mg/dL, LDH over 350 IU/L, AST over 250 IU/L at admission, and a hematocrit
    /// fall over 10 %, BUN rise over 5 mg/dL, calcium under 8 mg/dL, PaO2 under 60 mmHg, base
    /// deficit over 4 mEq/L, fluid sequestration over 6 L in the first 48 hours. Mortality: 0-2
    /// criteria 0-3 %, 3-4 15 %, 5-6 40 %, 7 or more nearly 100 %.
    /// </summary>
    public class RansonsCriteria : UserControl
    {
        private Label lblAdmission;
        private Label lbl48Hours;
        private Label lblAge;
        private Label lblWBC;
        private Label lblGlucose;
        private Label lblLDH;
        private Label lblAST;
        private Label lblHematocrit;
        private Label lblBUN;
        private Label lblCalcium;
        private Label lblPaO2;
        private Label lblBaseDeficit;
        private Label lblFluid;
        private PMSNumericTextBox txtAge;
        private PMSNumericTextBox txtWBC;
        private PMSNumericTextBox txtGlucose;
        private PMSNumericTextBox txtLDH;
        private PMSNumericTextBox txtAST;
        private PMSNumericTextBox txtHematocrit;
        private PMSNumericTextBox txtBUN;
        private PMSNumericTextBox txtCalcium;
        private PMSNumericTextBox txtPaO2;
        private PMSNumericTextBox txtBaseDeficit;
        private PMSNumericTextBox txtFluid;
        private Button btnCalculate;
        private Label lblResult;

        public RansonsCriteria()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            lblResult.Text = string.Empty;
            double[] v = CalculatorInput.Read(false, txtAge, txtWBC, txtGlucose, txtLDH, txtAST,
                txtHematocrit, txtBUN, txtCalcium, txtPaO2, txtBaseDeficit, txtFluid);
            if (v == null) return;
            // Calcium and PaO2 count when below their limit, the others when above.
            double[] limit = { 55, 16000, 200, 350, 250, 10, 5, 8, 60, 4, 6 };
            int met = 0;
            for (int i = 0; i < v.Length; i++)
            {
                // Both comparisons are strict, so a value equal to its limit scores nothing: age
                // 55 or calcium 8 adds no point.
                if (i == 7 || i == 8 ? v[i] < limit[i] : v[i] > limit[i]) met++;
            }
            // Counts run from 0 to 11; for example, 5 criteria met falls in the third band and
            // shows 40 %.
            string mortality = met <= 2 ? "0-3 %" : met <= 4 ? "15 %" : met <= 6 ? "40 %" : "nearly 100 %";
            lblResult.Text = string.Format("Criteria met: {0}\nMortality: {1}", met, mortality);
        }

        private void InitializeComponent()
        {
            this.lblAdmission = new Label();
            this.lbl48Hours = new Label();
            this.lblAge = new Label();
            this.lblWBC = new Label();
            this.lblGlucose = new Label();
            this.lblLDH = new Label();
            this.lblAST = new Label();
            this.lblHematocrit = new Label();
            this.lblBUN = new Label();
            this.lblCalcium = new Label();
            this.lblPaO2 = new Label();
            this.lblBaseDeficit = new Label();
            this.lblFluid = new Label();
            this.txtAge = new PMSNumericTextBox();
            this.txtWBC = new PMSNumericTextBox();
            this.txtGlucose = new PMSNumericTextBox();
            this.txtLDH = new PMSNumericTextBox();
            this.txtAST = new PMSNumericTextBox();
            this.txtHematocrit = new PMSNumericTextBox();
            this.txtBUN = new PMSNumericTextBox();
            this.txtCalcium = new PMSNumericTextBox();
            this.txtPaO2 = new PMSNumericTextBox();
            this.txtBaseDeficit = new PMSNumericTextBox();
            this.txtFluid = new PMSNumericTextBox();
            this.btnCalculate = new Button();
            this.lblResult = new Label();
            this.SuspendLayout();
            // 
            // lblAdmission
            // 
            this.lblAdmission.AutoSize = true;
            this.lblAdmission.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.lblAdmission.Location = new Point(20, 10);
            this.lblAdmission.Name = "lblAdmission";
            this.lblAdmission.Text = "At admission";
            // 
            // lbl48Hours
            // 
            this.lbl48Hours.AutoSize = true;
            this.lbl48Hours.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.lbl48Hours.Location = new Point(20, 165);
            this.lbl48Hours.Name = "lbl48Hours";
            this.lbl48Hours.Text = "During the first 48 hours";
            // 
            // lblAge
            // 
            this.lblAge.AutoSize = true;
            this.lblAge.Location = new Point(20, 35);
            this.lblAge.Name = "lblAge";
            this.lblAge.Text = "Age (years)";
            // 
            // lblWBC
            // 
            this.lblWBC.AutoSize = true;
            this.lblWBC.Location = new Point(20, 60);
            this.lblWBC.Name = "lblWBC";
            this.lblWBC.Text = "WBC (/mm³)";
            // 
            // lblGlucose
            // 
            this.lblGlucose.AutoSize = true;
            this.lblGlucose.Location = new Point(20, 85);
            this.lblGlucose.Name = "lblGlucose";
            this.lblGlucose.Text = "Glucose (mg/dL)";
            // 
            // lblLDH
            // 
            this.lblLDH.AutoSize = true;
            this.lblLDH.Location = new Point(20, 110);
            this.lblLDH.Name = "lblLDH";
            this.lblLDH.Text = "LDH (IU/L)";
            // 
            // lblAST
            // 
            this.lblAST.AutoSize = true;
            this.lblAST.Location = new Point(20, 135);
            this.lblAST.Name = "lblAST";
            this.lblAST.Text = "AST (IU/L)";
            // 
            // lblHematocrit
            // 
            this.lblHematocrit.AutoSize = true;
            this.lblHematocrit.Location = new Point(20, 190);
            this.lblHematocrit.Name = "lblHematocrit";
            this.lblHematocrit.Text = "Hematocrit fall (%)";
            // 
            // lblBUN
            // 
            this.lblBUN.AutoSize = true;
            this.lblBUN.Location = new Point(20, 215);
            this.lblBUN.Name = "lblBUN";
            this.lblBUN.Text = "BUN rise (mg/dL)";
            // 
            // lblCalcium
            // 
            this.lblCalcium.AutoSize = true;
            this.lblCalcium.Location = new Point(20, 240);
            this.lblCalcium.Name = "lblCalcium";
            this.lblCalcium.Text = "Calcium (mg/dL)";
            // 
            // lblPaO2
            // 
            this.lblPaO2.AutoSize = true;
            this.lblPaO2.Location = new Point(20, 265);
            this.lblPaO2.Name = "lblPaO2";
            this.lblPaO2.Text = "PaO2 (mmHg)";
            // 
            // lblBaseDeficit
            // 
            this.lblBaseDeficit.AutoSize = true;
            this.lblBaseDeficit.Location = new Point(20, 290);
            this.lblBaseDeficit.Name = "lblBaseDeficit";
            this.lblBaseDeficit.Text = "Base deficit (mEq/L)";
            // 
            // lblFluid
            // 
            this.lblFluid.AutoSize = true;
            this.lblFluid.Location = new Point(20, 315);
            this.lblFluid.Name = "lblFluid";
            this.lblFluid.Text = "Fluid sequestration (L)";
            // 
            // txtAge
            // 
            this.txtAge.Location = new Point(200, 32);
            this.txtAge.MaxLength = 3;
            this.txtAge.Name = "txtAge";
            this.txtAge.Size = new Size(100, 20);
            this.txtAge.TabIndex = 0;
            // 
            // txtWBC
            // 
            this.txtWBC.Location = new Point(200, 57);
            this.txtWBC.MaxLength = 6;
            this.txtWBC.Name = "txtWBC";
            this.txtWBC.Size = new Size(100, 20);
            this.txtWBC.TabIndex = 1;
            // 
            // txtGlucose
            // 
            this.txtGlucose.Location = new Point(200, 82);
            this.txtGlucose.MaxLength = 6;
            this.txtGlucose.Name = "txtGlucose";
            this.txtGlucose.Size = new Size(100, 20);
            this.txtGlucose.TabIndex = 2;
            // 
            // txtLDH
            // 
            this.txtLDH.Location = new Point(200, 107);
            this.txtLDH.MaxLength = 6;
            this.txtLDH.Name = "txtLDH";
            this.txtLDH.Size = new Size(100, 20);
            this.txtLDH.TabIndex = 3;
            // 
            // txtAST
            // 
            this.txtAST.Location = new Point(200, 132);
            this.txtAST.MaxLength = 6;
            this.txtAST.Name = "txtAST";
            this.txtAST.Size = new Size(100, 20);
            this.txtAST.TabIndex = 4;
            // 
            // txtHematocrit
            // 
            this.txtHematocrit.Location = new Point(200, 187);
            this.txtHematocrit.MaxLength = 5;
            this.txtHematocrit.Name = "txtHematocrit";
            this.txtHematocrit.Size = new Size(100, 20);
            this.txtHematocrit.TabIndex = 5;
            // 
            // txtBUN
            // 
            this.txtBUN.Location = new Point(200, 212);
            this.txtBUN.MaxLength = 5;
            this.txtBUN.Name = "txtBUN";
            this.txtBUN.Size = new Size(100, 20);
            this.txtBUN.TabIndex = 6;
            // 
            // txtCalcium
            // 
            this.txtCalcium.Location = new Point(200, 237);
            this.txtCalcium.MaxLength = 5;
            this.txtCalcium.Name = "txtCalcium";
            this.txtCalcium.Size = new Size(100, 20);
            this.txtCalcium.TabIndex = 7;
            // 
            // txtPaO2
            // 
            this.txtPaO2.Location = new Point(200, 262);
            this.txtPaO2.MaxLength = 5;
            this.txtPaO2.Name = "txtPaO2";
            this.txtPaO2.Size = new Size(100, 20);
            this.txtPaO2.TabIndex = 8;
            // 
            // txtBaseDeficit
            // 
            this.txtBaseDeficit.Location = new Point(200, 287);
            this.txtBaseDeficit.MaxLength = 5;
            this.txtBaseDeficit.Name = "txtBaseDeficit";
            this.txtBaseDeficit.Size = new Size(100, 20);
            this.txtBaseDeficit.TabIndex = 9;
            // 
            // txtFluid
            // 
            this.txtFluid.Location = new Point(200, 312);
            this.txtFluid.MaxLength = 5;
            this.txtFluid.Name = "txtFluid";
            this.txtFluid.Size = new Size(100, 20);
            this.txtFluid.TabIndex = 10;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new Point(200, 350);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new Size(100, 25);
            this.btnCalculate.TabIndex = 11;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.Click += new EventHandler(this.btnCalculate_Click);
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblResult.Location = new Point(20, 390);
            this.lblResult.Name = "lblResult";
            // 
            // RansonsCriteria
            // 
            this.Controls.Add(this.lblAdmission);
            this.Controls.Add(this.lbl48Hours);
            this.Controls.Add(this.lblAge);
            this.Controls.Add(this.lblWBC);
            this.Controls.Add(this.lblGlucose);
            this.Controls.Add(this.lblLDH);
            this.Controls.Add(this.lblAST);
            this.Controls.Add(this.lblHematocrit);
            this.Controls.Add(this.lblBUN);
            this.Controls.Add(this.lblCalcium);
            this.Controls.Add(this.lblPaO2);
            this.Controls.Add(this.lblBaseDeficit);
            this.Controls.Add(this.lblFluid);
            this.Controls.Add(this.txtAge);
            this.Controls.Add(this.txtWBC);
            this.Controls.Add(this.txtGlucose);
            this.Controls.Add(this.txtLDH);
            this.Controls.Add(this.txtAST);
            this.Controls.Add(this.txtHematocrit);
            this.Controls.Add(this.txtBUN);
            this.Controls.Add(this.txtCalcium);
            this.Controls.Add(this.txtPaO2);
            this.Controls.Add(this.txtBaseDeficit);
            this.Controls.Add(this.txtFluid);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblResult);
            this.Name = "RansonsCriteria";
            this.Size = new Size(460, 450);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
