using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// Shows one calculator, chosen by MedCalculator, below a white header. Larger calculators
    /// resize the form and widen the header to fit.
    /// </summary>
    public class MedicalCalculator : Form
    {
        /// <summary>
        /// apache and childPugh are fields because their calculate handlers read them later; the
        /// other calculator controls are only locals.
        /// </summary>
        PmsControls.Apache2Score apache;
        PmsControls.ChildPughScore childPugh;
        private GroupBox gbHeader;
        private Label lblHeader;
        private Label lblSub;
        private IContainer components = null;

        public MedicalCalculator(MedCalculator calculator)
        {
            InitializeComponent();
            loadGuiInterface(calculator);
        }

        /// <summary>
        /// Each calculator has its own if, and only one matches. AnionGap keeps the header text and
        /// position set in InitializeComponent.
        /// </summary>
        private void loadGuiInterface(MedCalculator calculator)
        {
            if (calculator == MedCalculator.AnionGap)
            {
                PmsControls.AnionGap anionGap = new PmsControls.AnionGap();
                anionGap.Location = new Point(4, 91);
                this.Controls.Add(anionGap);
            }
            if (calculator == MedCalculator.Bmi)
            {
                lblHeader.Text = "BMI and body surface area";
                lblHeader.Location = new Point(50, 53);
                PmsControls.Bmi bmi = new PmsControls.Bmi();
                bmi.Location = new Point(4, 94);
                this.Controls.Add(bmi);
            }
            if (calculator == MedCalculator.CreatinineClearance)
            {
                lblHeader.Text = "Creatinine clearance";
                lblHeader.Location = new Point(45, 53);
                PmsControls.CreatinineClearance creatinineClearance = new PmsControls.CreatinineClearance();
                creatinineClearance.Location = new Point(4, 94);
                this.Controls.Add(creatinineClearance);
            }
            if (calculator == MedCalculator.FractionalExcretionOfSodium)
            {
                lblHeader.Text = "Fractional excretion of sodium";
                lblHeader.Location = new Point(50, 53);
                PmsControls.FractionalExcretionOfSodium fes = new PmsControls.FractionalExcretionOfSodium();
                fes.Location = new Point(4, 94);
                this.Controls.Add(fes);
            }
            if (calculator == MedCalculator.ChildPughScore)
            {
                lblHeader.Text = "Child-pugh score";
                lblHeader.Location = new Point(45, 53);

                childPugh = new PmsControls.ChildPughScore();
                childPugh.Location = new Point(4, 94);
                this.Controls.Add(childPugh);

                // The combo boxes are bound before the handler is attached, so a calculation
                // always reads bound lists.
                loadChildPughControls(childPugh);
                childPugh.ChildPughCalculate += new EventHandler(childPugh_ChildPughCalculate);
            }
            if (calculator == MedCalculator.ApacheScore)
            {
                // The form is resized and gbHeader widened so the white header still spans the
                // larger form.
                this.Size = new Size(489, 719);
                lblHeader.Text = "APACHE II score";
                lblHeader.Location = new Point(45, 53);

                gbHeader.Size = new Size(513, 100);

                apache = new PmsControls.Apache2Score();
                apache.Location = new Point(0, 90);
                this.Controls.Add(apache);

                loadAllControls(apache);
                apache.CalculateClick += new EventHandler(apache_CalculateClick);
            }
            if (calculator == MedCalculator.MELD)
            {
                this.Size = new Size(538, 402);
                lblHeader.Text = "MELD score";
                // lblSub is filled only for MELD and Ranson's Criteria; for the others it stays
                // empty.
                lblSub.Text = "(Model For End-Stage Liver Disease) (12 and older)";
                lblHeader.Location = new Point(10, 45);

                gbHeader.Size = new Size(546, 100);

                PmsControls.MELD meld = new PmsControls.MELD();
                meld.Location = new Point(0, 88);
                this.Controls.Add(meld);
            }
            if (calculator == MedCalculator.RansonsCriteria)
            {
                this.Size = new Size(470, 610);
                lblHeader.Text = "Ranson's Criteria form Pancreatitis Morality";
                lblHeader.Location = new Point(10, 45);
                lblSub.Text = "Estimates mortality of patients with pancreatitis, based on initial and 48-hour lab values.";
                gbHeader.Size = new Size(546, 100);

                PmsControls.RansonsCriteria ranson = new PmsControls.RansonsCriteria();
                ranson.Location = new Point(-3, 89);
                this.Controls.Add(ranson);
            }
            if (calculator == MedCalculator.GlomerularFiltration)
            {
                // GlomerularFiltration and A_aOxygenGradient keep the header position from
                // InitializeComponent.
                this.Size = new Size(572, 469);
                lblHeader.Text = "Glomerular Filtration Rate Estimation";
                gbHeader.Size = new Size(585, 100);

                PmsControls.GlomerularFiltration gf = new PmsControls.GlomerularFiltration();
                gf.Location = new Point(0, 90);
                this.Controls.Add(gf);
            }
            if (calculator == MedCalculator.A_aOxygenGradient)
            {
                this.Size = new Size(572, 469);
                lblHeader.Text = "A-a Oxygen Gradient";
                gbHeader.Size = new Size(585, 100);

                PmsControls.A_aOxygenGradient aa = new PmsControls.A_aOxygenGradient();
                aa.Location = new Point(0, 90);
                this.Controls.Add(aa);
            }
        }

        private void childPugh_ChildPughCalculate(object sender, EventArgs e)
        {
            childPughCalculate();
        }

        private void childPughCalculate()
        {
            Int32 total = 0;
            // Every combo box must have a selection whose Point is a whole number; Int32.Parse
            // throws otherwise. The score is the sum of the five points.
            total = total + Int32.Parse(childPugh.Albumin.SelectedValue.ToString()) + Int32.Parse(childPugh.Ascites.SelectedValue.ToString()) +
                    Int32.Parse(childPugh.Bilirubin.SelectedValue.ToString()) + Int32.Parse(childPugh.Encephalopathy.SelectedValue.ToString()) +
                    Int32.Parse(childPugh.INR.SelectedValue.ToString());
            childPugh.Result.Text = total.ToString();
        }

        void apache_CalculateClick(object sender, EventArgs e)
        {
            apacheTotalScore();
        }

        private void apacheTotalScore()
        {
            int total = 0;
            int gScore = 0;
            // A Glasgow entry that is empty or not a number counts as 0, since TryParse leaves
            // gScore at 0 on failure.
            Int32.TryParse(apache.Glasgow.Text, out gScore);
            // Total = the Point values of the twelve combo boxes + the Glasgow entry +
            // apache.Insufficiency.
            total = total + Int32.Parse(apache.Heart.SelectedValue.ToString()) + Int32.Parse(apache.Arterial.SelectedValue.ToString()) +
                  Int32.Parse(apache.Age.SelectedValue.ToString()) + Int32.Parse(apache.Temperature.SelectedValue.ToString()) +
                  Int32.Parse(apache.Creatinine.SelectedValue.ToString()) + Int32.Parse(apache.Hematocrit.SelectedValue.ToString()) +
                  Int32.Parse(apache.Oxygenation.SelectedValue.ToString()) + Int32.Parse(apache.pH.SelectedValue.ToString()) +
                  Int32.Parse(apache.Potassium.SelectedValue.ToString()) + Int32.Parse(apache.Respiratory.SelectedValue.ToString()) +
                  Int32.Parse(apache.Sodium.SelectedValue.ToString()) + Int32.Parse(apache.WBC.SelectedValue.ToString()) +
                  gScore + apache.Insufficiency;
            apache.Result.Text = total.ToString();
        }

        private void loadChildPughControls(PmsControls.ChildPughScore childPugh)
        {
            ComboBox cbx;
            // Walks every ChildPugh member; a member with no matching combo box leaves cbx null
            // and is skipped.
            foreach (ChildPugh cp in Enum.GetValues(typeof(ChildPugh)))
            {
                cbx = null;
                if (cp == ChildPugh.Albumin) cbx = childPugh.Albumin;
                if (cp == ChildPugh.Ascites) cbx = childPugh.Ascites;
                if (cp == ChildPugh.Bilirubin) cbx = childPugh.Bilirubin;
                if (cp == ChildPugh.Encephalopathy) cbx = childPugh.Encephalopathy;
                if (cp == ChildPugh.INR) cbx = childPugh.INR;

                if (cbx != null)
                {
                    // The table must have a Name column for the text shown and a Point column for
                    // the value summed.
                    DataTable dt = PmsData.GetChildPugh(cp);
                    cbx.DataSource = dt;
                    cbx.DisplayMember = "Name";
                    cbx.ValueMember = "Point";
                }
            }
        }

        /// <summary>
        /// this method use to load all combobox of Apache2 score sheet
        /// </summary>
        private void loadAllControls(PmsControls.Apache2Score apache)
        {
            ComboBox cbx;
            // Same walk as for Child-Pugh: Apache members without a combo box are skipped. Each
            // GetApache table needs Name and Point columns.
            foreach (Apache a in Enum.GetValues(typeof(Apache)))
            {
                cbx = null;
                if (a == Apache.Age) cbx = apache.Age;
                if (a == Apache.Temperature) cbx = apache.Temperature;
                if (a == Apache.Arterial) cbx = apache.Arterial;
                if (a == Apache.Creatinine) cbx = apache.Creatinine;
                if (a == Apache.Heart) cbx = apache.Heart;
                if (a == Apache.Hematocrit) cbx = apache.Hematocrit;
                if (a == Apache.Oxygenation) cbx = apache.Oxygenation;
                if (a == Apache.pH) cbx = apache.pH;
                if (a == Apache.Potassium) cbx = apache.Potassium;
                if (a == Apache.Respiratory) cbx = apache.Respiratory;
                if (a == Apache.Sodium) cbx = apache.Sodium;
                if (a == Apache.WBC) cbx = apache.WBC;

                if (cbx != null)
                {
                    DataTable dt = PmsData.GetApache(a);
                    cbx.DataSource = dt;
                    cbx.DisplayMember = "Name";
                    cbx.ValueMember = "Point";
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbHeader = new GroupBox();
            this.lblSub = new Label();
            this.lblHeader = new Label();
            this.gbHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbHeader
            // 
            this.gbHeader.BackColor = Color.White;
            this.gbHeader.Controls.Add(this.lblSub);
            this.gbHeader.Controls.Add(this.lblHeader);
            this.gbHeader.Location = new Point(-9, -11);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new Size(507, 100);
            this.gbHeader.TabIndex = 1;
            this.gbHeader.TabStop = false;
            // 
            // lblSub
            // 
            this.lblSub.AutoSize = true;
            this.lblSub.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSub.Location = new Point(13, 72);
            this.lblSub.Name = "lblSub";
            this.lblSub.Size = new Size(0, 13);
            this.lblSub.TabIndex = 1;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new Point(21, 46);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(122, 25);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Anion Gap";
            // 
            // MedicalCalculator
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(459, 394);
            this.Controls.Add(this.gbHeader);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MedicalCalculator";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Medical Calculator";
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
