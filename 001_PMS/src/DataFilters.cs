using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the session issue.
    public class DataFilters : Form
    {
        public string OpenSession = string.Empty;

        public DataFilters()
        {
        }
    }
}
