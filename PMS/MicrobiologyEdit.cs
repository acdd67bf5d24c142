using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// Edits one patient microbiology or pathology record by its id. The module picks the query,
    /// labels and update call. IsUpdate becomes true only after a save.
    /// </summary>
    public class MicrobiologyEdit : Form
    {
        Module moduleStat;
        private GroupBox grpMicro;
        private TextBox textResult;
        private DateTimePicker dateTimeEntry;
        private Label lblResult;
        private Label label2;
        private Label lblName;
        private GroupBox groupBox2;
        private Button btnCancel;
        private Button btnUpdate;
        private TextBox txtName;
        private TextBox txtBodySite;
        private Label label1;
        string patientMicrobiologyId = string.Empty;
        bool update = false;
        private IContainer components = null;

        public MicrobiologyEdit(Module module, string id)
        {
            InitializeComponent();
            patientMicrobiologyId = id;
            moduleStat = module;
            this.Text = module.ToString();
            lblName.Text = module.ToString() + " :";

            if (module == Module.Microbiology)
            {
                lblResult.Text = "Result :";
            }
            // Pathology has no body site, so that box is hidden and the findings take its place.
            if (module == Module.Pathology)
            {
                lblResult.Text = "Findings :";
                txtBodySite.Visible = false;
                label1.Visible = false;
                lblResult.Location = new Point(31, 69);
                textResult.Location = new Point(128, 67);
            }
            showAllData(id);
        }

        public bool IsUpdate
        {
            get { return update; }
            set { update = value; }
        }

        private void showAllData(string id)
        {
            // A null or empty id loads nothing and leaves the fields blank.
            if (id != null && id != string.Empty)
            {
                if (moduleStat == Module.Microbiology)
                {
                    DataTable dt = PmsData.LoadByItem("LoadPatientMicrobiologyId", id);
                    if (dt.Rows.Count > 0)
                    {
                        // The bindings show the first row of the table. The save reads the boxes'
                        // Text, not the table.
                        txtName.DataBindings.Add("Text", dt, "Microbiology");
                        dateTimeEntry.DataBindings.Add("Value", dt, "MicrobiologyDate");
                        textResult.DataBindings.Add("Text", dt, "Result");
                        txtBodySite.DataBindings.Add("Text", dt, "BodySite");
                    }
                }
                if (moduleStat == Module.Pathology)
                {
                    DataTable dt = PmsData.LoadByItem("LoadPatientPathologyId", id);
                    if (dt.Rows.Count > 0)
                    {
                        txtName.DataBindings.Add("Text", dt, "Pathology");
                        dateTimeEntry.DataBindings.Add("Value", dt, "PathologyDate");
                        textResult.DataBindings.Add("Text", dt, "Findings");
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            string strDate = string.Format("{0:dd/MMMM/yyyy}", dateTimeEntry.Value);
            // This is read in both modules but passed only to the microbiology update.
            string bodySite = txtBodySite.Text;
            // Only the result or findings is required, and whitespace alone counts as filled.
            if (textResult.Text != string.Empty)
            {
                if (moduleStat == Module.Microbiology)
                {
                    PmsData.UpdatePatientMicrobiology(string.Empty, this.patientMicrobiologyId, textResult.Text, strDate, bodySite);
                }
                if (moduleStat == Module.Pathology)
                {
                    PmsData.UpdatePatientPathology(strDate, textResult.Text, patientMicrobiologyId);
                }
                // This is set before Close so the caller can see that a save happened once the
                // dialog returns.
                this.IsUpdate = true;
                MessageBox.Show(PMSMessage.UpdatedSuccessfully, PMSMessage.Title);
                this.Close();
            }
            else
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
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
            this.grpMicro = new GroupBox();
            this.label1 = new Label();
            this.txtBodySite = new TextBox();
            this.txtName = new TextBox();
            this.textResult = new TextBox();
            this.dateTimeEntry = new DateTimePicker();
            this.lblResult = new Label();
            this.label2 = new Label();
            this.lblName = new Label();
            this.groupBox2 = new GroupBox();
            this.btnCancel = new Button();
            this.btnUpdate = new Button();
            this.grpMicro.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpMicro
            // 
            this.grpMicro.Controls.Add(this.label1);
            this.grpMicro.Controls.Add(this.txtBodySite);
            this.grpMicro.Controls.Add(this.txtName);
            this.grpMicro.Controls.Add(this.textResult);
            this.grpMicro.Controls.Add(this.dateTimeEntry);
            this.grpMicro.Controls.Add(this.lblResult);
            this.grpMicro.Controls.Add(this.label2);
            this.grpMicro.Controls.Add(this.lblName);
            this.grpMicro.Location = new Point(5, -1);
            this.grpMicro.Name = "grpMicro";
            this.grpMicro.Size = new Size(399, 214);
            this.grpMicro.TabIndex = 0;
            this.grpMicro.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(31, 69);
            this.label1.Name = "label1";
            this.label1.Size = new Size(58, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Body Site :";
            // 
            // txtBodySite
            // 
            this.txtBodySite.Location = new Point(128, 67);
            this.txtBodySite.MaxLength = 4000;
            this.txtBodySite.Multiline = true;
            this.txtBodySite.Name = "txtBodySite";
            this.txtBodySite.ScrollBars = ScrollBars.Vertical;
            this.txtBodySite.Size = new Size(214, 46);
            this.txtBodySite.TabIndex = 2;
            // 
            // txtName
            // 
            this.txtName.Location = new Point(128, 15);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new Size(214, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TabStop = false;
            // 
            // textResult
            // 
            this.textResult.Location = new Point(128, 119);
            this.textResult.MaxLength = 4000;
            this.textResult.Multiline = true;
            this.textResult.Name = "textResult";
            this.textResult.ScrollBars = ScrollBars.Vertical;
            this.textResult.Size = new Size(214, 84);
            this.textResult.TabIndex = 3;
            // 
            // dateTimeEntry
            // 
            this.dateTimeEntry.Location = new Point(128, 41);
            this.dateTimeEntry.Name = "dateTimeEntry";
            this.dateTimeEntry.Size = new Size(214, 20);
            this.dateTimeEntry.TabIndex = 3;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Location = new Point(31, 122);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new Size(43, 13);
            this.lblResult.TabIndex = 2;
            this.lblResult.Text = "Result :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(31, 44);
            this.label2.Name = "label2";
            this.label2.Size = new Size(36, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Date :";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(31, 18);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(72, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Microbiology :";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCancel);
            this.groupBox2.Controls.Add(this.btnUpdate);
            this.groupBox2.Location = new Point(5, 214);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(399, 42);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(310, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.FlatStyle = FlatStyle.Flat;
            this.btnUpdate.Location = new Point(229, 13);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(75, 23);
            this.btnUpdate.TabIndex = 1;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // MicrobiologyEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(410, 261);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpMicro);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "MicrobiologyEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Microbiology";
            this.grpMicro.ResumeLayout(false);
            this.grpMicro.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
