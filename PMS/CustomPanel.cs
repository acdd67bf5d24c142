using System.Windows.Forms;

namespace PMS
{
    /// <summary>
    /// The scrolling panel that SignTestView lays its inputs in.
    /// </summary>
    public class CustomPanel : Panel
    {
    }
}
