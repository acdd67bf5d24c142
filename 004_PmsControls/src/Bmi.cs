using System.Windows.Forms;

namespace PmsControls
{
    // Placeholder until the calculators issue: the calculator is not written yet.
    public class Bmi : UserControl
    {
    }
}
