using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the session issue.
    public class PatientSession : UserControl
    {
        public PatientSession(string mrn, Mode mode, Crownwood.Magic.Controls.TabPage tab)
        {
        }
    }
}
