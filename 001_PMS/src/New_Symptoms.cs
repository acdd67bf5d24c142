using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the settings issue.
    public class New_Symptoms : Form
    {
        public New_Symptoms()
        {
        }
    }
}
