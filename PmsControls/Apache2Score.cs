/*
 * Lays out twelve drop-down lists, a Glasgow points box and a chronic-health list, and exposes the
 * inputs and Result as public fields. This control scores nothing itself: Calculate only turns the
 * chronic choice into points and hands control to CalculateClick subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// APACHE II score sheet: a combo per physiologic input (its points as the value), the Glasgow
    /// coma points and the chronic health points (Insufficiency: none 0, elective postoperative 2,
    /// emergency postoperative or non-operative 5). Calculate raises CalculateClick; the form adds
    /// the points up into Result.
    /// </summary>
    public class Apache2Score : UserControl
    {
        public ComboBox Age, Temperature, Arterial, Heart, Respiratory, Oxygenation, pH, Sodium, Potassium, Creatinine, Hematocrit, WBC;
        public TextBox Glasgow;
        public Label Result;
        public int Insufficiency;
        public event EventHandler CalculateClick;

        private Label lblAge;
        private Label lblTemperature;
        private Label lblArterial;
        private Label lblHeart;
        private Label lblRespiratory;
        private Label lblOxygenation;
        private Label lblpH;
        private Label lblSodium;
        private Label lblPotassium;
        private Label lblCreatinine;
        private Label lblHematocrit;
        private Label lblWBC;
        private Label lblGlasgow;
        private Label lblChronic;
        private ComboBox cmbChronic;
        private Button btnCalculate;
        private Label lblTotal;

        public Apache2Score()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // The array is indexed by list position, so it must keep one entry per item. The list
            // starts at index 0 and is DropDownList, so the index stays within 0 to 2.
            // Insufficiency is set before the event so that a subscriber reads the current points.
            Insufficiency = new int[] { 0, 2, 5 }[cmbChronic.SelectedIndex];
            if (CalculateClick != null) CalculateClick(this, e);
        }

        private void InitializeComponent()
        {
            this.lblAge = new Label();
            this.lblTemperature = new Label();
            this.lblArterial = new Label();
            this.lblHeart = new Label();
            this.lblRespiratory = new Label();
            this.lblOxygenation = new Label();
            this.lblpH = new Label();
            this.lblSodium = new Label();
            this.lblPotassium = new Label();
            this.lblCreatinine = new Label();
            this.lblHematocrit = new Label();
            this.lblWBC = new Label();
            this.Age = new ComboBox();
            this.Temperature = new ComboBox();
            this.Arterial = new ComboBox();
            this.Heart = new ComboBox();
            this.Respiratory = new ComboBox();
            this.Oxygenation = new ComboBox();
            this.pH = new ComboBox();
            this.Sodium = new ComboBox();
            this.Potassium = new ComboBox();
            this.Creatinine = new ComboBox();
            this.Hematocrit = new ComboBox();
            this.WBC = new ComboBox();
            this.lblGlasgow = new Label();
            this.Glasgow = new PMSNumericTextBox();
            this.lblChronic = new Label();
            this.cmbChronic = new ComboBox();
            this.btnCalculate = new Button();
            this.lblTotal = new Label();
            this.Result = new Label();
            this.SuspendLayout();
            // 
            // lblAge
            // 
            this.lblAge.AutoSize = true;
            this.lblAge.Location = new Point(15, 18);
            this.lblAge.Name = "lblAge";
            this.lblAge.Text = "Age (years)";
            // 
            // lblTemperature
            // 
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.Location = new Point(15, 48);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Text = "Temperature, rectal (°C)";
            // 
            // lblArterial
            // 
            this.lblArterial.AutoSize = true;
            this.lblArterial.Location = new Point(15, 78);
            this.lblArterial.Name = "lblArterial";
            this.lblArterial.Text = "Mean arterial pressure (mmHg)";
            // 
            // lblHeart
            // 
            this.lblHeart.AutoSize = true;
            this.lblHeart.Location = new Point(15, 108);
            this.lblHeart.Name = "lblHeart";
            this.lblHeart.Text = "Heart rate (/min)";
            // 
            // lblRespiratory
            // 
            this.lblRespiratory.AutoSize = true;
            this.lblRespiratory.Location = new Point(15, 138);
            this.lblRespiratory.Name = "lblRespiratory";
            this.lblRespiratory.Text = "Respiratory rate (/min)";
            // 
            // lblOxygenation
            // 
            this.lblOxygenation.AutoSize = true;
            this.lblOxygenation.Location = new Point(15, 168);
            this.lblOxygenation.Name = "lblOxygenation";
            this.lblOxygenation.Text = "Oxygenation (mmHg)";
            // 
            // lblpH
            // 
            this.lblpH.AutoSize = true;
            this.lblpH.Location = new Point(15, 198);
            this.lblpH.Name = "lblpH";
            this.lblpH.Text = "Arterial pH";
            // 
            // lblSodium
            // 
            this.lblSodium.AutoSize = true;
            this.lblSodium.Location = new Point(15, 228);
            this.lblSodium.Name = "lblSodium";
            this.lblSodium.Text = "Serum sodium (mmol/L)";
            // 
            // lblPotassium
            // 
            this.lblPotassium.AutoSize = true;
            this.lblPotassium.Location = new Point(15, 258);
            this.lblPotassium.Name = "lblPotassium";
            this.lblPotassium.Text = "Serum potassium (mmol/L)";
            // 
            // lblCreatinine
            // 
            this.lblCreatinine.AutoSize = true;
            this.lblCreatinine.Location = new Point(15, 288);
            this.lblCreatinine.Name = "lblCreatinine";
            this.lblCreatinine.Text = "Serum creatinine (mg/dL)";
            // 
            // lblHematocrit
            // 
            this.lblHematocrit.AutoSize = true;
            this.lblHematocrit.Location = new Point(15, 318);
            this.lblHematocrit.Name = "lblHematocrit";
            this.lblHematocrit.Text = "Hematocrit (%)";
            // 
            // lblWBC
            // 
            this.lblWBC.AutoSize = true;
            this.lblWBC.Location = new Point(15, 348);
            this.lblWBC.Name = "lblWBC";
            this.lblWBC.Text = "WBC (x1000/mm³)";
            // 
            // Age
            // 
            this.Age.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Age.Location = new Point(215, 15);
            this.Age.Name = "Age";
            this.Age.Size = new Size(250, 21);
            this.Age.TabIndex = 0;
            // 
            // Temperature
            // 
            this.Temperature.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Temperature.Location = new Point(215, 45);
            this.Temperature.Name = "Temperature";
            this.Temperature.Size = new Size(250, 21);
            this.Temperature.TabIndex = 1;
            // 
            // Arterial
            // 
            this.Arterial.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Arterial.Location = new Point(215, 75);
            this.Arterial.Name = "Arterial";
            this.Arterial.Size = new Size(250, 21);
            this.Arterial.TabIndex = 2;
            // 
            // Heart
            // 
            this.Heart.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Heart.Location = new Point(215, 105);
            this.Heart.Name = "Heart";
            this.Heart.Size = new Size(250, 21);
            this.Heart.TabIndex = 3;
            // 
            // Respiratory
            // 
            this.Respiratory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Respiratory.Location = new Point(215, 135);
            this.Respiratory.Name = "Respiratory";
            this.Respiratory.Size = new Size(250, 21);
            this.Respiratory.TabIndex = 4;
            // 
            // Oxygenation
            // 
            this.Oxygenation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Oxygenation.Location = new Point(215, 165);
            this.Oxygenation.Name = "Oxygenation";
            this.Oxygenation.Size = new Size(250, 21);
            this.Oxygenation.TabIndex = 5;
            // 
            // pH
            // 
            this.pH.DropDownStyle = ComboBoxStyle.DropDownList;
            this.pH.Location = new Point(215, 195);
            this.pH.Name = "pH";
            this.pH.Size = new Size(250, 21);
            this.pH.TabIndex = 6;
            // 
            // Sodium
            // 
            this.Sodium.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Sodium.Location = new Point(215, 225);
            this.Sodium.Name = "Sodium";
            this.Sodium.Size = new Size(250, 21);
            this.Sodium.TabIndex = 7;
            // 
            // Potassium
            // 
            this.Potassium.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Potassium.Location = new Point(215, 255);
            this.Potassium.Name = "Potassium";
            this.Potassium.Size = new Size(250, 21);
            this.Potassium.TabIndex = 8;
            // 
            // Creatinine
            // 
            this.Creatinine.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Creatinine.Location = new Point(215, 285);
            this.Creatinine.Name = "Creatinine";
            this.Creatinine.Size = new Size(250, 21);
            this.Creatinine.TabIndex = 9;
            // 
            // Hematocrit
            // 
            this.Hematocrit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Hematocrit.Location = new Point(215, 315);
            this.Hematocrit.Name = "Hematocrit";
            this.Hematocrit.Size = new Size(250, 21);
            this.Hematocrit.TabIndex = 10;
            // 
            // WBC
            // 
            this.WBC.DropDownStyle = ComboBoxStyle.DropDownList;
            this.WBC.Location = new Point(215, 345);
            this.WBC.Name = "WBC";
            this.WBC.Size = new Size(250, 21);
            this.WBC.TabIndex = 11;
            // 
            // lblGlasgow
            // 
            this.lblGlasgow.AutoSize = true;
            this.lblGlasgow.Location = new Point(15, 378);
            this.lblGlasgow.Name = "lblGlasgow";
            this.lblGlasgow.Text = "Glasgow coma points (15 - GCS)";
            // 
            // Glasgow
            // 
            this.Glasgow.Location = new Point(215, 375);
            this.Glasgow.MaxLength = 2;
            this.Glasgow.Name = "Glasgow";
            this.Glasgow.Size = new Size(100, 20);
            this.Glasgow.TabIndex = 12;
            // 
            // lblChronic
            // 
            this.lblChronic.AutoSize = true;
            this.lblChronic.Location = new Point(15, 408);
            this.lblChronic.Name = "lblChronic";
            this.lblChronic.Text = "Chronic organ insufficiency";
            // 
            // cmbChronic
            // 
            this.cmbChronic.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbChronic.Items.AddRange(new object[] { "None", "Elective postoperative", "Emergency or non-operative" });
            this.cmbChronic.Location = new Point(215, 405);
            this.cmbChronic.Name = "cmbChronic";
            this.cmbChronic.Size = new Size(250, 21);
            this.cmbChronic.TabIndex = 13;
            this.cmbChronic.SelectedIndex = 0;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new Point(215, 443);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new Size(100, 25);
            this.btnCalculate.TabIndex = 14;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.Click += new EventHandler(this.btnCalculate_Click);
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblTotal.Location = new Point(15, 483);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "APACHE II score:";
            // 
            // Result
            // 
            this.Result.AutoSize = true;
            this.Result.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.Result.Location = new Point(215, 483);
            this.Result.Name = "Result";
            // 
            // Apache2Score
            // 
            this.Controls.Add(this.lblAge);
            this.Controls.Add(this.lblTemperature);
            this.Controls.Add(this.lblArterial);
            this.Controls.Add(this.lblHeart);
            this.Controls.Add(this.lblRespiratory);
            this.Controls.Add(this.lblOxygenation);
            this.Controls.Add(this.lblpH);
            this.Controls.Add(this.lblSodium);
            this.Controls.Add(this.lblPotassium);
            this.Controls.Add(this.lblCreatinine);
            this.Controls.Add(this.lblHematocrit);
            this.Controls.Add(this.lblWBC);
            this.Controls.Add(this.Age);
            this.Controls.Add(this.Temperature);
            this.Controls.Add(this.Arterial);
            this.Controls.Add(this.Heart);
            this.Controls.Add(this.Respiratory);
            this.Controls.Add(this.Oxygenation);
            this.Controls.Add(this.pH);
            this.Controls.Add(this.Sodium);
            this.Controls.Add(this.Potassium);
            this.Controls.Add(this.Creatinine);
            this.Controls.Add(this.Hematocrit);
            this.Controls.Add(this.WBC);
            this.Controls.Add(this.lblGlasgow);
            this.Controls.Add(this.Glasgow);
            this.Controls.Add(this.lblChronic);
            this.Controls.Add(this.cmbChronic);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.Result);
            this.Name = "Apache2Score";
            this.Size = new Size(480, 560);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
