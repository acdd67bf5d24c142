using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the patients issue.
    public class PatientList : Form
    {
        public string OpenSession = string.Empty;

        public PatientList()
        {
        }
    }
}
