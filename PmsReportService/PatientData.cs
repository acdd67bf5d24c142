using System.Data;

namespace PmsReportService
{
    /// <summary>
    /// The patient header of the medical data report, with the columns of PatientInfo.
    /// </summary>
    public class PatientData : DataSet
    {
        public PatientData()
        {
            this.DataSetName = "PatientData";
            MasterData.AddTable(this, "tblPatientInfo", "MRN", "Name", "Gender", "Age", "SessionDate", "DiagnosisOne", "DiagnosisTwo");
        }

        public DataTable tblPatientInfo { get { return this.Tables["tblPatientInfo"]; } }
    }
}
