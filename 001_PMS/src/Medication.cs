using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the tests and signs issue.
    public class Medication : Form
    {
        public Medication(string id, Mode mode)
        {
        }
    }
}
