using System.Globalization;
using System.Windows.Forms;

namespace PmsControls
{
    /// <summary>
    /// Reads the numbers of a calculator's inputs. A missing or non-numeric one (or, where the
    /// formula needs it, one that is not above zero) gives a message and no values.
    /// </summary>
    internal static class CalculatorInput
    {
        public static double[] Read(bool positive, params PMSNumericTextBox[] boxes)
        {
            double[] values = new double[boxes.Length];
            for (int i = 0; i < boxes.Length; i++)
            {
                if (!double.TryParse(boxes[i].NumericText, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out values[i])
                    || (positive && values[i] <= 0))
                {
                    MessageBox.Show("Please enter a valid number in each field", "PMS");
                    boxes[i].Focus();
                    return null;
                }
            }
            return values;
        }
    }
}
