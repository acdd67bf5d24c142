using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the sign-in issue.
    public class Change_Password : Form
    {
        public Change_Password()
        {
        }
    }
}
