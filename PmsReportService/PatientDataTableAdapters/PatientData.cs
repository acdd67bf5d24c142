/*
 * Declares an empty PatientData class with only a parameterless constructor.
 */
namespace PmsReportService.PatientDataTableAdapters
{
    public class PatientData
    {
        public PatientData()
        {
        }
    }
}
