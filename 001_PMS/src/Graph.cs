using System.Data;
using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the tests and signs issue.
    public class Graph : Form
    {
        public Graph(DataTable table, string title)
        {
        }
    }
}
