/*
 * Lays out a Child-Pugh sheet with one drop-down list per input and a Calculate button; the
 * control does no arithmetic itself but raises ChildPughCalculate, leaving a subscriber to read
 * the public combos and fill Result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// Child-Pugh score sheet: a combo per input (its points as the value). Calculate raises
    /// ChildPughCalculate; the form adds the points up into Result.
    /// </summary>
    public class ChildPughScore : UserControl
    {
        public ComboBox Bilirubin, Albumin, INR, Ascites, Encephalopathy;
        public Label Result;
        public event EventHandler ChildPughCalculate;

        private Label lblBilirubin;
        private Label lblAlbumin;
        private Label lblINR;
        private Label lblAscites;
        private Label lblEncephalopathy;
        private Button btnCalculate;
        private Label lblTotal;

        public ChildPughScore()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing and Result keeps whatever text it had.
            if (ChildPughCalculate != null) ChildPughCalculate(this, e);
        }

        private void InitializeComponent()
        {
            this.lblBilirubin = new Label();
            this.lblAlbumin = new Label();
            this.lblINR = new Label();
            this.lblAscites = new Label();
            this.lblEncephalopathy = new Label();
            this.Bilirubin = new ComboBox();
            this.Albumin = new ComboBox();
            this.INR = new ComboBox();
            this.Ascites = new ComboBox();
            this.Encephalopathy = new ComboBox();
            this.btnCalculate = new Button();
            this.lblTotal = new Label();
            this.Result = new Label();
            this.SuspendLayout();
            // 
            // lblBilirubin
            // 
            this.lblBilirubin.AutoSize = true;
            this.lblBilirubin.Location = new Point(15, 18);
            this.lblBilirubin.Name = "lblBilirubin";
            this.lblBilirubin.Text = "Bilirubin (mg/dL)";
            // 
            // lblAlbumin
            // 
            this.lblAlbumin.AutoSize = true;
            this.lblAlbumin.Location = new Point(15, 48);
            this.lblAlbumin.Name = "lblAlbumin";
            this.lblAlbumin.Text = "Albumin (g/dL)";
            // 
            // lblINR
            // 
            this.lblINR.AutoSize = true;
            this.lblINR.Location = new Point(15, 78);
            this.lblINR.Name = "lblINR";
            this.lblINR.Text = "INR";
            // 
            // lblAscites
            // 
            this.lblAscites.AutoSize = true;
            this.lblAscites.Location = new Point(15, 108);
            this.lblAscites.Name = "lblAscites";
            this.lblAscites.Text = "Ascites";
            // 
            // lblEncephalopathy
            // 
            this.lblEncephalopathy.AutoSize = true;
            this.lblEncephalopathy.Location = new Point(15, 138);
            this.lblEncephalopathy.Name = "lblEncephalopathy";
            this.lblEncephalopathy.Text = "Encephalopathy";
            // 
            // Bilirubin
            // 
            this.Bilirubin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Bilirubin.Location = new Point(215, 15);
            this.Bilirubin.Name = "Bilirubin";
            this.Bilirubin.Size = new Size(250, 21);
            this.Bilirubin.TabIndex = 0;
            // 
            // Albumin
            // 
            this.Albumin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Albumin.Location = new Point(215, 45);
            this.Albumin.Name = "Albumin";
            this.Albumin.Size = new Size(250, 21);
            this.Albumin.TabIndex = 1;
            // 
            // INR
            // 
            this.INR.DropDownStyle = ComboBoxStyle.DropDownList;
            this.INR.Location = new Point(215, 75);
            this.INR.Name = "INR";
            this.INR.Size = new Size(250, 21);
            this.INR.TabIndex = 2;
            // 
            // Ascites
            // 
            this.Ascites.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Ascites.Location = new Point(215, 105);
            this.Ascites.Name = "Ascites";
            this.Ascites.Size = new Size(250, 21);
            this.Ascites.TabIndex = 3;
            // 
            // Encephalopathy
            // 
            this.Encephalopathy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Encephalopathy.Location = new Point(215, 135);
            this.Encephalopathy.Name = "Encephalopathy";
            this.Encephalopathy.Size = new Size(250, 21);
            this.Encephalopathy.TabIndex = 4;
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new Point(215, 173);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new Size(100, 25);
            this.btnCalculate.TabIndex = 5;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.Click += new EventHandler(this.btnCalculate_Click);
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblTotal.Location = new Point(15, 213);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "Child-Pugh score:";
            // 
            // Result
            // 
            this.Result.AutoSize = true;
            this.Result.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.Result.Location = new Point(215, 213);
            this.Result.Name = "Result";
            // 
            // ChildPughScore
            // 
            this.Controls.Add(this.lblBilirubin);
            this.Controls.Add(this.lblAlbumin);
            this.Controls.Add(this.lblINR);
            this.Controls.Add(this.lblAscites);
            this.Controls.Add(this.lblEncephalopathy);
            this.Controls.Add(this.Bilirubin);
            this.Controls.Add(this.Albumin);
            this.Controls.Add(this.INR);
            this.Controls.Add(this.Ascites);
            this.Controls.Add(this.Encephalopathy);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.Result);
            this.Name = "ChildPughScore";
            this.Size = new Size(480, 260);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
