using System.Windows.Forms;
using PmsBLayer;

namespace PMS
{
    // Placeholder until the sign-in issue.
    public class DoctorProfile : Form
    {
        public DoctorProfile(string id, Mode mode)
        {
        }
    }
}
