/*
 * Builds a DataSet of nine named tables of string columns, one per report section, and gives each
 * table a property that looks it up by name. PatientData reuses the static AddTable helper for its
 * own table. Because the properties find tables by name, the name passed to AddTable and the name
 * in each getter must match; otherwise the getter returns null.
 */
using System.Data;

namespace PmsReportService
{
    /// <summary>
    /// The tables of the medical data report, one for each section that Medical_Data fills, with
    /// the columns that the report procedures (LoadItemByID) return.
    /// </summary>
    public class MasterData : DataSet
    {
        public MasterData()
        {
            this.DataSetName = "MasterData";
            AddTable(this, "MicrobiologyTable", "Microbiology", "MicrobiologyDate", "BodySite", "Result");
            AddTable(this, "PathologyTable", "Pathology", "PathologyDate", "Findings");
            AddTable(this, "SymptomTable", "Symptom", "SymptomDate");
            AddTable(this, "EndoscopyTable", "Endoscopy", "EndoscopyDate", "DoneBy", "Indication", "Complication", "Result");
            AddTable(this, "ProfileTable", "MRN", "Name", "DOB", "Gender", "BloodGroup", "Mobile", "Address", "City");
            AddTable(this, "SurgeryTable", "Surgery", "SurgeryDate", "DoneBy", "OperativeNotes", "Complication");
            AddTable(this, "RadiologyTable", "Radiology", "RadiologyDate", "BodySite", "Indication", "Findings");
            AddTable(this, "InterventionalTable", "Interventional", "InterventionalDate", "DoneBy", "OperativeNotes", "Complication");
            AddTable(this, "MedicationTable", "Medication", "Dose", "Frequency", "RouteOfAdministration", "MedicationDate", "MedicationStopDate", "DateStatus");
        }

        /// <summary>
        /// Adds a table with the given name to set, and one column for each entry in columns.
        /// Columns.Add(string) makes each column a string column, so dates and numbers are held as
        /// text. A table name already in set, or a repeated column name, throws.
        /// </summary>
        internal static void AddTable(DataSet set, string name, params string[] columns)
        {
            DataTable table = set.Tables.Add(name);
            foreach (string column in columns)
            {
                table.Columns.Add(column);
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
