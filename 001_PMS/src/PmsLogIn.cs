using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the sign-in issue.
    public class PmsLogIn : Form
    {
        public PmsLogIn(string directory, Mode mode)
        {
        }
    }
}
