/*
 * Shows every patient from PmsData.GetAllPatient in a read-only grid. Double-clicking a data row
 * stores its first cell in OpenSession and closes the form, which lets the caller read the choice
 * after the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    /// <summary>
    /// Lists every patient; a double-clicked row's MRN is handed back through OpenSession.
    /// </summary>
    public class PatientList : Form
    {
        /// <summary>
        /// Stays empty if the form is closed without double-clicking a data row.
        /// </summary>
        public string OpenSession = string.Empty;

        private GroupBox gbHeader;
        private Label lblHeader;
        private GroupBox groupBox1;
        private DataGridView dGridPatient;

        public PatientList()
        {
            InitializeComponent();
            dGridPatient.DataSource = PmsData.GetAllPatient();
        }

        private void InitializeComponent()
        {
            this.gbHeader = new GroupBox();
            this.lblHeader = new Label();
            this.groupBox1 = new GroupBox();
            this.dGridPatient = new DataGridView();
            this.gbHeader.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dGridPatient)).BeginInit();
            this.SuspendLayout();
            // 
            // gbHeader
            // 
            this.gbHeader.BackColor = Color.White;
            this.gbHeader.Controls.Add(this.lblHeader);
            this.gbHeader.Location = new Point(-3, -8);
            this.gbHeader.Name = "gbHeader";
            this.gbHeader.Size = new Size(760, 77);
            this.gbHeader.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new Point(15, 30);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = "Patients";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dGridPatient);
            this.groupBox1.Location = new Point(6, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(743, 394);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "All patients";
            // 
            // dGridPatient
            // 
            this.dGridPatient.AllowUserToAddRows = false;
            this.dGridPatient.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridPatient.Dock = DockStyle.Fill;
            this.dGridPatient.Location = new Point(3, 16);
            this.dGridPatient.Name = "dGridPatient";
            this.dGridPatient.ReadOnly = true;
            this.dGridPatient.RowHeadersVisible = false;
            this.dGridPatient.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dGridPatient.Size = new Size(737, 375);
            this.dGridPatient.TabIndex = 0;
            this.dGridPatient.CellDoubleClick += new DataGridViewCellEventHandler(this.dGridPatient_CellDoubleClick);
            // 
            // PatientList
            // 
            this.ClientSize = new Size(755, 470);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbHeader);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PatientList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Patient List";
            this.gbHeader.ResumeLayout(false);
            this.gbHeader.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.dGridPatient)).EndInit();
            this.ResumeLayout(false);
        }

        private void dGridPatient_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row. Column 0 is the MRN.
            if (e.RowIndex != -1)
            {
                OpenSession = dGridPatient[0, e.RowIndex].Value.ToString();
                this.Close();
            }
        }
    }
}
