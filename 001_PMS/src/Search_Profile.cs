using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the patients issue.
    public class Search_Profile : Form
    {
        public string OpenSession = string.Empty;

        public Search_Profile()
        {
        }
    }
}
