using System.Windows.Forms;

namespace PMS
{
    // Placeholder until the sign-in issue.
    public class WelcomePage : UserControl
    {
        public Button OpenButton = new Button();

        public WelcomePage(Crownwood.Magic.Controls.TabControl tabControl)
        {
        }
    }
}
