/*
 * Builds a patient report for an MRN and shows it in the Crystal Reports viewer. btnReport_Click,
 * which generateReport also calls, looks up a session id for the MRN and loads patient info. It
 * then loads rows through getReportTable into a MasterData table for each ticked category, binds
 * every subreport to its table and hands the report to crv. A caller driving the form from code
 * sets the MRN with SetMRNTxt first and then calls generateReport, because the handler reads
 * txtMrn only when it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PmsReportService;
using PmsBLayer;

namespace PmsReportService
{
    public partial class Medical_Data : Form
    {
        /// <summary>
        /// Rebuilt on each report run with the names of the ticked categories. It is only queried
        /// with Contains, so the order of its entries has no effect.
        /// </summary>
        List<string> listReport;
        public Medical_Data()
        {
            InitializeComponent();
           // Sets the Profile box after InitializeComponent has created it, so a new form starts
           // with Profile ticked.
           ProfileChecked(true);
        }

        private void Medical_Data_Load(object sender, EventArgs e)
        {
           
        }
        private void ProfileChecked(bool Checked)
        { 
            chkProfile.Checked=Checked;
        }
        /// <summary>
        /// Only fills the text box; the report picks up the value on its next run.
        /// </summary>
        public void SetMRNTxt(string mrn)
        {
            txtMrn.Text = mrn;
        }
        /// <summary>
        /// Runs the same path as a button click, passing this form as sender and empty event args.
        /// </summary>
        public void generateReport()
        {
            btnReport_Click(this, new EventArgs());
        }
        private void MedicationsChecked(bool Checked)
        {
            chkMedication.Checked = Checked;
        }
        private void btnReport_Click(object sender, EventArgs e)
        {
            string sessionId = string.Empty;
            // The trimmed value is what gets passed to the session and profile lookups below.
            string mrn = txtMrn.Text.Trim();
            // When the box is empty, no lookup happens and sessionId stays empty, but it is still
            // passed to the later loads.
            if (!string.IsNullOrEmpty(txtMrn.Text))
            {
                using (DataTable dt = PmsData.LoadByItem("GetSessionIdByMRN", mrn))
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Takes the first column of the first row only, so any further matching
                        // rows are ignored.
                        sessionId = dt.Rows[0].ItemArray[0].ToString();
                    }
                }
            }
            PatientDataReport objrpt = new PatientDataReport();

            PatientData patientData = new PatientData();
            DataTable table = PmsData.LoadByItem("PatientInfo", sessionId);

            foreach (DataRow dr in table.Rows)
            {
                // ImportRow copies each row into the typed patient table that PatientInfo.rpt is
                // bound to below.
                patientData.tblPatientInfo.ImportRow(dr);
            }

            #region Checking Checkbox Of Report's Are Checked
            listReport = new List<string>();
            if (chkPathology.Checked) { listReport.Add("Pathology"); }
            if (chkMicrobiology.Checked) { listReport.Add("Microbiology"); }
            if (chkEndoscopy.Checked) { listReport.Add("Endoscopy"); }
            if (chkIntervention.Checked) { listReport.Add("Intervention"); }
            if (chkSurgery.Checked) { listReport.Add("Surgery"); }
            if (chkSymptom.Checked) { listReport.Add("Symptom"); }
            if (chkRadiology.Checked) { listReport.Add("Radiology"); }
            if (chkProfile.Checked) { listReport.Add("Profile"); }
            if (chkMedication.Checked) { listReport.Add("Medication"); }
            #endregion //End Checking Checkbox Of Report's Are Checked

            // Each category table below is filled only when its name is in listReport. For
            // example, with only Pathology and Profile ticked, just PathologyTable and
            // ProfileTable get rows loaded here.
            MasterData ds = new MasterData();
            if (listReport.Contains("Microbiology"))
            {
                DataTable temptable = getReportTable("MicrobiologyReport", sessionId);

                foreach (DataRow dr in temptable.Rows)
                {
                    ds.MicrobiologyTable.ImportRow(dr);
                }

            }
            if (listReport.Contains("Pathology"))
            {
                DataTable temptable = getReportTable("PathologyReport", sessionId);

                foreach (DataRow dr in temptable.Rows)
                {
                    ds.PathologyTable.ImportRow(dr);
                }

            }

            if (listReport.Contains("Symptom"))
            {
                DataTable temptable = getReportTable("SymptomReport", sessionId);

                foreach (DataRow dr in temptable.Rows)
                {
                    ds.SymptomTable.ImportRow(dr);
                }

            }

            if (listReport.Contains("Endoscopy"))
            {
                DataTable temptable = getReportTable("EndoscopyReport", sessionId);

                foreach (DataRow dr in temptable.Rows)
                {
                    ds.EndoscopyTable.ImportRow(dr);
                }

            }

            if (listReport.Contains("Profile"))
            {
                // Profile rows are keyed by the MRN itself, while every other category uses the
                // session id.
                DataTable temptable = getReportTable("ProfileReport", mrn);

                foreach (DataRow dr in temptable.Rows)
                {
                    ds.ProfileTable.ImportRow(dr);
                }

            }

            if (listReport.Contains("Surgery"))
            {
                DataTable temptable =getReportTable("SurgeryReport", sessionId);

                foreach (DataRow dr in temptable.Rows)
                {
                    ds.SurgeryTable.ImportRow(dr);
                }

            }
            if (listReport.Contains("Radiology"))
            {
                DataTable temptable = getReportTable("RadiologyReport", sessionId);

                foreach (DataRow dr in temptable.Rows)
                {
                    ds.RadiologyTable.ImportRow(dr);
                }

            }
            if (listReport.Contains("Intervention"))
            {
                DataTable temptable = getReportTable("InterventionalReport", sessionId);
                foreach (DataRow dr in temptable.Rows)
                {
                    ds.InterventionalTable.ImportRow(dr);
                }
            }
            if (listReport.Contains("Medication"))
            {
                DataTable temptable =getReportTable("MedicationReport", sessionId);

                foreach (DataRow dr in temptable.Rows)
                {
                    ds.MedicationTable.ImportRow(dr);
                }
            }

            // All ten subreports are bound whether or not their box is ticked, so an unticked
            // category's subreport gets a table that had no rows loaded here. The .rpt names must
            // match the subreport names inside PatientDataReport.
            objrpt.OpenSubreport("PathologyReport.rpt").SetDataSource(ds.PathologyTable);
            objrpt.OpenSubreport("MicrobiologyReport.rpt").SetDataSource(ds.MicrobiologyTable);
            objrpt.OpenSubreport("SymptomReport.rpt").SetDataSource(ds.SymptomTable);
            objrpt.OpenSubreport("EndoscopyReport.rpt").SetDataSource(ds.EndoscopyTable);
            objrpt.OpenSubreport("ProfileReport.rpt").SetDataSource(ds.ProfileTable);
            objrpt.OpenSubreport("SurgeryReport.rpt").SetDataSource(ds.SurgeryTable);
            objrpt.OpenSubreport("RadiologyReport.rpt").SetDataSource(ds.RadiologyTable);
            objrpt.OpenSubreport("InterventionalReport.rpt").SetDataSource(ds.InterventionalTable);
            objrpt.OpenSubreport("MedReport.rpt").SetDataSource(ds.MedicationTable);
            objrpt.OpenSubreport("PatientInfo.rpt").SetDataSource(patientData.tblPatientInfo);
            // Assigning ReportSource is the step that shows the finished report in the viewer.
            crv.ReportSource = objrpt;

        }
        /// <summary>
        /// Returns the table that PmsData.LoadByItem gives for a query name and key. The callers
        /// only read its Rows and copy each one into their own tables.
        /// </summary>
        private DataTable getReportTable(string name,string id)
        {
            using (DataTable dt = PmsData.LoadByItem(name, id))
            {
                return dt;
            }

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

      

    }
}
