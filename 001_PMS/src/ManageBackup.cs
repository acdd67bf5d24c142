using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the backup issue.
    public class ManageBackup : Form
    {
        public ManageBackup(Visibility visibility)
        {
        }
    }
}
