using System.Data;

namespace PmsReportService
{
    /// <summary>
    /// The tables of the medical data report, one for each section that Medical_Data fills.
    /// </summary>
    public class MasterData : DataSet
    {
        public MasterData()
        {
            this.DataSetName = "MasterData";
            foreach (string name in new string[] { "MicrobiologyTable", "PathologyTable", "SymptomTable", "EndoscopyTable", "ProfileTable", "SurgeryTable", "RadiologyTable", "InterventionalTable", "MedicationTable" })
            {
                this.Tables.Add(name);
            }
        }

        public DataTable MicrobiologyTable { get { return this.Tables["MicrobiologyTable"]; } }
        public DataTable PathologyTable { get { return this.Tables["PathologyTable"]; } }
        public DataTable SymptomTable { get { return this.Tables["SymptomTable"]; } }
        public DataTable EndoscopyTable { get { return this.Tables["EndoscopyTable"]; } }
        public DataTable ProfileTable { get { return this.Tables["ProfileTable"]; } }
        public DataTable SurgeryTable { get { return this.Tables["SurgeryTable"]; } }
        public DataTable RadiologyTable { get { return this.Tables["RadiologyTable"]; } }
        public DataTable InterventionalTable { get { return this.Tables["InterventionalTable"]; } }
        public DataTable MedicationTable { get { return this.Tables["MedicationTable"]; } }
    }
}
