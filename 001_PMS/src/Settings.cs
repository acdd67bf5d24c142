using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the settings issue.
    public class Settings : Form
    {
        public Settings(Module module)
        {
        }
    }
}
