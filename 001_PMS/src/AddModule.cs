using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the settings issue.
    public class AddModule : Form
    {
        public AddModule(Module module)
        {
        }
    }
}
