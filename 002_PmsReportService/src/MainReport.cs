using System.Windows.Forms;

namespace PmsReportService
{
    // Placeholder until the report issue.
    public class MainReport : Form
    {
    }
}
