namespace PmsReportService
{
    partial class Medical_Data
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkMedication = new System.Windows.Forms.CheckBox();
            this.lblMrn = new System.Windows.Forms.Label();
            this.btnReport = new System.Windows.Forms.Button();
            this.chkIntervention = new System.Windows.Forms.CheckBox();
            this.chkSurgery = new System.Windows.Forms.CheckBox();
            this.txtMrn = new System.Windows.Forms.TextBox();
            this.chkEndoscopy = new System.Windows.Forms.CheckBox();
            this.chkProfile = new System.Windows.Forms.CheckBox();
            this.chkMicrobiology = new System.Windows.Forms.CheckBox();
            this.chkPathology = new System.Windows.Forms.CheckBox();
            this.chkRadiology = new System.Windows.Forms.CheckBox();
            this.chkSymptom = new System.Windows.Forms.CheckBox();
            this.crv = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chkMedication);
            this.groupBox1.Controls.Add(this.lblMrn);
            this.groupBox1.Controls.Add(this.btnReport);
            this.groupBox1.Controls.Add(this.chkIntervention);
            this.groupBox1.Controls.Add(this.chkSurgery);
            this.groupBox1.Controls.Add(this.txtMrn);
            this.groupBox1.Controls.Add(this.chkEndoscopy);
            this.groupBox1.Controls.Add(this.chkProfile);
            this.groupBox1.Controls.Add(this.chkMicrobiology);
            this.groupBox1.Controls.Add(this.chkPathology);
            this.groupBox1.Controls.Add(this.chkRadiology);
            this.groupBox1.Controls.Add(this.chkSymptom);
            this.groupBox1.Location = new System.Drawing.Point(11, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(951, 101);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // chkMedication
            // 
            this.chkMedication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkMedication.AutoSize = true;
            this.chkMedication.Checked = true;
            this.chkMedication.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMedication.Location = new System.Drawing.Point(14, 52);
            this.chkMedication.Name = "chkMedication";
            this.chkMedication.Size = new System.Drawing.Size(78, 17);
            this.chkMedication.TabIndex = 11;
            this.chkMedication.Text = "Medication";
            this.chkMedication.UseVisualStyleBackColor = true;
            // 
            // lblMrn
            // 
            this.lblMrn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMrn.AutoSize = true;
            this.lblMrn.Location = new System.Drawing.Point(615, 19);
            this.lblMrn.Name = "lblMrn";
            this.lblMrn.Size = new System.Drawing.Size(32, 13);
            this.lblMrn.TabIndex = 10;
            this.lblMrn.Text = "MRN";
            // 
            // btnReport
            // 
            this.btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReport.Location = new System.Drawing.Point(817, 56);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(108, 23);
            this.btnReport.TabIndex = 9;
            this.btnReport.Text = "Generate Report";
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // chkIntervention
            // 
            this.chkIntervention.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIntervention.AutoSize = true;
            this.chkIntervention.Checked = true;
            this.chkIntervention.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIntervention.Location = new System.Drawing.Point(477, 56);
            this.chkIntervention.Name = "chkIntervention";
            this.chkIntervention.Size = new System.Drawing.Size(82, 17);
            this.chkIntervention.TabIndex = 8;
            this.chkIntervention.Text = "Intervention";
            this.chkIntervention.UseVisualStyleBackColor = true;
            // 
            // chkSurgery
            // 
            this.chkSurgery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSurgery.AutoSize = true;
            this.chkSurgery.Checked = true;
            this.chkSurgery.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSurgery.Location = new System.Drawing.Point(620, 56);
            this.chkSurgery.Name = "chkSurgery";
            this.chkSurgery.Size = new System.Drawing.Size(62, 17);
            this.chkSurgery.TabIndex = 7;
            this.chkSurgery.Text = "Surgery";
            this.chkSurgery.UseVisualStyleBackColor = true;
            // 
            // txtMrn
            // 
            this.txtMrn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMrn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMrn.Location = new System.Drawing.Point(653, 14);
            this.txtMrn.Name = "txtMrn";
            this.txtMrn.Size = new System.Drawing.Size(103, 22);
            this.txtMrn.TabIndex = 6;
            // 
            // chkEndoscopy
            // 
            this.chkEndoscopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkEndoscopy.AutoSize = true;
            this.chkEndoscopy.Checked = true;
            this.chkEndoscopy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEndoscopy.Location = new System.Drawing.Point(145, 18);
            this.chkEndoscopy.Name = "chkEndoscopy";
            this.chkEndoscopy.Size = new System.Drawing.Size(79, 17);
            this.chkEndoscopy.TabIndex = 5;
            this.chkEndoscopy.Text = "Endoscopy";
            this.chkEndoscopy.UseVisualStyleBackColor = true;
            // 
            // chkProfile
            // 
            this.chkProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkProfile.AutoSize = true;
            this.chkProfile.Checked = true;
            this.chkProfile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProfile.Location = new System.Drawing.Point(14, 18);
            this.chkProfile.Name = "chkProfile";
            this.chkProfile.Size = new System.Drawing.Size(55, 17);
            this.chkProfile.TabIndex = 4;
            this.chkProfile.Text = "Profile";
            this.chkProfile.UseVisualStyleBackColor = true;
            // 
            // chkMicrobiology
            // 
            this.chkMicrobiology.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkMicrobiology.AutoSize = true;
            this.chkMicrobiology.Checked = true;
            this.chkMicrobiology.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMicrobiology.Location = new System.Drawing.Point(476, 18);
            this.chkMicrobiology.Name = "chkMicrobiology";
            this.chkMicrobiology.Size = new System.Drawing.Size(85, 17);
            this.chkMicrobiology.TabIndex = 3;
            this.chkMicrobiology.Text = "Microbiology";
            this.chkMicrobiology.UseVisualStyleBackColor = true;
            // 
            // chkPathology
            // 
            this.chkPathology.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPathology.AutoSize = true;
            this.chkPathology.Checked = true;
            this.chkPathology.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPathology.Location = new System.Drawing.Point(313, 52);
            this.chkPathology.Name = "chkPathology";
            this.chkPathology.Size = new System.Drawing.Size(73, 17);
            this.chkPathology.TabIndex = 2;
            this.chkPathology.Text = "Pathology";
            this.chkPathology.UseVisualStyleBackColor = true;
            // 
            // chkRadiology
            // 
            this.chkRadiology.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRadiology.AutoSize = true;
            this.chkRadiology.Checked = true;
            this.chkRadiology.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRadiology.Location = new System.Drawing.Point(313, 18);
            this.chkRadiology.Name = "chkRadiology";
            this.chkRadiology.Size = new System.Drawing.Size(73, 17);
            this.chkRadiology.TabIndex = 1;
            this.chkRadiology.Text = "Radiology";
            this.chkRadiology.UseVisualStyleBackColor = true;
            // 
            // chkSymptom
            // 
            this.chkSymptom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSymptom.AutoSize = true;
            this.chkSymptom.Checked = true;
            this.chkSymptom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSymptom.Location = new System.Drawing.Point(145, 52);
            this.chkSymptom.Name = "chkSymptom";
            this.chkSymptom.Size = new System.Drawing.Size(74, 17);
            this.chkSymptom.TabIndex = 0;
            this.chkSymptom.Text = "Symptoms";
            this.chkSymptom.UseVisualStyleBackColor = true;
            // 
            // crv
            // 
            this.crv.ActiveViewIndex = -1;
            this.crv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.crv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crv.Cursor = System.Windows.Forms.Cursors.Default;
            this.crv.EnableDrillDown = false;
            this.crv.Location = new System.Drawing.Point(12, 110);
            this.crv.Name = "crv";
            this.crv.SelectionFormula = "";
            this.crv.ShowLogo = false;
            this.crv.Size = new System.Drawing.Size(950, 582);
            this.crv.TabIndex = 1;
            this.crv.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crv.ViewTimeSelectionFormula = "";
            // 
            // Medical_Data
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(975, 697);
            this.Controls.Add(this.crv);
            this.Controls.Add(this.groupBox1);
            this.Name = "Medical_Data";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Medical data";
            this.Load += new System.EventHandler(this.Medical_Data_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkEndoscopy;
        private System.Windows.Forms.CheckBox chkProfile;
        private System.Windows.Forms.CheckBox chkMicrobiology;
        private System.Windows.Forms.CheckBox chkPathology;
        private System.Windows.Forms.CheckBox chkRadiology;
        private System.Windows.Forms.CheckBox chkSymptom;
        private System.Windows.Forms.TextBox txtMrn;
        private System.Windows.Forms.CheckBox chkIntervention;
        private System.Windows.Forms.CheckBox chkSurgery;
        private System.Windows.Forms.Button btnReport;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crv;
        private System.Windows.Forms.Label lblMrn;
        private System.Windows.Forms.CheckBox chkMedication;



    }
}
