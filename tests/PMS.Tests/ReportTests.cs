/*
 * Builds a patient whose session holds a diagnosis, a microbiology result and a medication, then
 * checks the data the report forms hand to Crystal Reports. Both reports are taken from the form's
 * CrystalReportViewer named crv. Medical_Data's report is read section by section through the data
 * tables of its subreports. MainReport's medication report is read through its own data table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using PmsBLayer;
using PmsReportService;
using Xunit;

namespace PMS.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// The digits of the tick count from index 8 on; they make this instance's MRN and item
        /// names differ from those of other runs.
        /// </summary>
        private string unique = DateTime.Now.Ticks.ToString().Substring(8);

        /// <summary>
        /// Inserts the item, then returns the id of the first row with that name, or null when no
        /// row matches.
        /// </summary>
        private string IdOf(Module module, string name)
        {
            PmsData.InsertItem(module, name);
            foreach (DataRow row in PmsData.GetItems(module.ToString()).Rows)
            {
                if (row[1].ToString() == name)
                {
                    return row[0].ToString();
                }
            }
            return null;
        }

        // A patient with one session that holds a microbiology result and a medication.
        private string PatientWithEntries()
        {
            string mrn = "R" + unique;
            PmsData.InsertPatientProfile(mrn, "Hana", "Report", "01/January/1970", "", "", "", "", "", "", "", "", "", "Female", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            PmsData.InsertSession(mrn, "10/March/2026", "01/March/2026", IdOf(Module.Diagnosis, "Colitis " + unique), "");
            // The MRN is new, so the first row is this session.
            string session = PmsData.LoadByItem("GetSessionIdByMRN", mrn).Rows[0][0].ToString();
            PmsData.InsertPatientMicrobiology(session, IdOf(Module.Microbiology, "E. coli " + unique), "Positive", "11/March/2026", "Urine");
            PmsData.InsertPatientMedication(session, IdOf(Module.Medication, "Mesalazine " + unique), "800 mg", "Three times a day", "Oral", "12/March/2026", "12/April/2026", "ACTIVE", "");
            return mrn;
        }

        private static DataTable Section(ReportDocument report, string name)
        {
            // Each section of the report is a subreport file whose data table holds the rows it
            // shows.
            return report.OpenSubreport(name).DataSource;
        }

        [Fact]
        public void MedicalDataFillsTheTickedSectionsOfThePatient()
        {
            string mrn = PatientWithEntries();
            FormDriver.Run(() =>
            {
                Medical_Data data = new Medical_Data();
                // The form is never shown: the MRN is set and generateReport is called directly.
                data.SetMRNTxt(mrn);
                FormDriver.Get<CheckBox>(data, "chkMicrobiology").Checked = true;
                // Medication is unticked, so its section comes back empty while the ticked
                // microbiology section is filled.
                FormDriver.Get<CheckBox>(data, "chkMedication").Checked = false;
                data.generateReport();
                ReportDocument report = (ReportDocument)FormDriver.Get<CrystalReportViewer>(data, "crv").ReportSource;
                // Name joins the first and last names with a space.
                Assert.Equal("Hana Report", Section(report, "PatientInfo.rpt").Rows[0]["Name"]);
                Assert.Equal("Colitis " + unique, Section(report, "PatientInfo.rpt").Rows[0]["DiagnosisOne"]);
                Assert.Equal("E. coli " + unique, Section(report, "MicrobiologyReport.rpt").Rows[0]["Microbiology"]);
                Assert.Equal("Urine", Section(report, "MicrobiologyReport.rpt").Rows[0]["BodySite"]);
                Assert.Equal(mrn, Section(report, "ProfileReport.rpt").Rows[0]["MRN"]);
                Assert.Empty(Section(report, "MedReport.rpt").Rows);

                // An unknown MRN leaves every checked section empty.
                data.SetMRNTxt("unknown" + unique);
                data.generateReport();
                report = (ReportDocument)FormDriver.Get<CrystalReportViewer>(data, "crv").ReportSource;
                Assert.Empty(Section(report, "PatientInfo.rpt").Rows);
                Assert.Empty(Section(report, "MicrobiologyReport.rpt").Rows);
                Assert.Empty(Section(report, "ProfileReport.rpt").Rows);
                data.Dispose();
            });
        }

        [Fact]
        public void MedicationReportShowsTheChosenPatientsMedication()
        {
            string mrn = PatientWithEntries();
            FormDriver.Run(() =>
            {
                MainReport main = new MainReport();
                main.Show();
                // The patient combo's values are MRN strings, so the MRN is selected directly.
                FormDriver.Get<ComboBox>(main, "cmbPatient").SelectedValue = mrn;
                FormDriver.Get<Button>(main, "btnReport").PerformClick();
                ReportDocument report = (ReportDocument)FormDriver.Get<CrystalReportViewer>(main, "crv").ReportSource;
                // Asking for a report on this patient gives a MedicationReport, whose first row is
                // the medication added by PatientWithEntries.
                Assert.IsType<MedicationReport>(report);
                Assert.Equal("Mesalazine " + unique, report.DataSource.Rows[0]["Medication"]);
                Assert.Equal("800 mg", report.DataSource.Rows[0]["Dose"]);
                main.Dispose();
            });
        }
    }
}
