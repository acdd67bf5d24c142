using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the tests and signs issue.
    public class Note : Form
    {
        public Note(Entry entry, string id)
        {
        }
    }
}
