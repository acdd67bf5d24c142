using System;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// A text box that takes digits and one decimal point; its value is read and set through
    /// NumericText.
    /// </summary>
    public class PMSNumericTextBox : TextBox
    {
        public string NumericText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control keys such as Backspace pass; a second decimal point does not.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
                && !(e.KeyChar == '.' && !this.Text.Contains(".")))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
