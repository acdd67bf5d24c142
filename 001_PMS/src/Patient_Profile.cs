using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the patients issue.
    public class Patient_Profile : Form
    {
        public string OpenSession = string.Empty;

        public Patient_Profile(string mrn, Mode mode)
        {
        }
    }
}
