/*
 * Lets the user pick a patient and shows that patient's medication report in a Crystal Reports
 * viewer. The constructor fills the list from PmsData.GetAllPatient and adds a computed column
 * that joins MRN and names for display, while MRN stays the selected value. btnReport_Click looks
 * up a session id for that MRN and loads the report's data for that id.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PmsBLayer;

namespace PmsReportService
{
    /// <summary>
    /// The medication report of a patient chosen from the list: the medication of the patient's
    /// latest session.
    /// </summary>
    public class MainReport : Form
    {
        private Label lblPatient;
        private ComboBox cmbPatient;
        private Button btnReport;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crv;

        public MainReport()
        {
            InitializeComponent();
            DataTable patients = PmsData.GetAllPatient();
            patients.Columns.Add("Patient", typeof(string), "MRN + ' ' + [First Name] + ' ' + [Last Name]");
            cmbPatient.DataSource = patients;
            cmbPatient.DisplayMember = "Patient";
            cmbPatient.ValueMember = "MRN";
        }

        private void InitializeComponent()
        {
            this.lblPatient = new Label();
            this.cmbPatient = new ComboBox();
            this.btnReport = new Button();
            this.crv = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // lblPatient
            // 
            this.lblPatient.AutoSize = true;
            this.lblPatient.Location = new Point(12, 15);
            this.lblPatient.Name = "lblPatient";
            this.lblPatient.Text = "Patient :";
            // 
            // cmbPatient
            // 
            this.cmbPatient.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPatient.Location = new Point(70, 12);
            this.cmbPatient.Name = "cmbPatient";
            this.cmbPatient.Size = new Size(250, 21);
            this.cmbPatient.TabIndex = 0;
            // 
            // btnReport
            // 
            this.btnReport.Location = new Point(330, 10);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new Size(75, 23);
            this.btnReport.TabIndex = 1;
            this.btnReport.Text = "Report";
            this.btnReport.Click += new EventHandler(this.btnReport_Click);
            // 
            // crv
            // 
            this.crv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.crv.Location = new Point(12, 45);
            this.crv.Name = "crv";
            this.crv.Size = new Size(760, 400);
            this.crv.TabIndex = 2;
            // 
            // MainReport
            // 
            this.ClientSize = new Size(784, 457);
            this.Controls.Add(this.lblPatient);
            this.Controls.Add(this.cmbPatient);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.crv);
            this.Name = "MainReport";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Medication Report";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            if (cmbPatient.SelectedValue == null)
            {
                MessageBox.Show(PMSMessage.EnterAll, PMSMessage.Title);
                return;
            }
            string sessionId = string.Empty;
            // The first column of the first returned row is taken as the session id.
            DataTable sessions = PmsData.LoadByItem("GetSessionIdByMRN", cmbPatient.SelectedValue.ToString());
            if (sessions.Rows.Count > 0)
            {
                sessionId = sessions.Rows[0][0].ToString();
            }
            MedicationReport report = new MedicationReport();
            report.SetDataSource(PmsData.LoadByItem("MedicationReport", sessionId));
            crv.ReportSource = report;
        }
    }
}
