using System.Data;

namespace PmsReportService
{
    /// <summary>
    /// The patient header of the medical data report.
    /// </summary>
    public class PatientData : DataSet
    {
        public PatientData()
        {
            this.DataSetName = "PatientData";
            this.Tables.Add("tblPatientInfo");
        }

        public DataTable tblPatientInfo { get { return this.Tables["tblPatientInfo"]; } }
    }
}
