/*
 * Drives each medical calculator form headlessly through FormDriver and compares its result label
 * with an exact expected string, so rounding and formatting must match to the character. The
 * Calculate overload with an out parameter also returns the message box texts. The shorter
 * overload asserts that none was shown, so a stray validation box fails a test that expects a
 * result. Inputs name private controls of the calculator: text boxes get text, and combos get the
 * item whose text matches exactly.
 */
using System.Linq;
using System.Windows.Forms;
using PmsBLayer;
using Xunit;

namespace PMS.Tests
{
    /// <summary>
    /// Each calculator as Main opens it: the form's calculator control is filled, Calculate is
    /// clicked and its result is checked against a value worked out by hand from the formula.
    /// </summary>
    public class CalculatorTests
    {
        // inputs: pairs of field name and value (a combo's item text); returns the result text
        // and the texts of the message boxes shown.
        static string Calculate(MedCalculator which, out string[] messages, params string[] inputs)
        {
            string result = null;
            // Boxes are answered OK, and their texts come back in the order shown.
            messages = FormDriver.Run(() =>
            {
                using (MedicalCalculator form = new MedicalCalculator(which))
                {
                    form.Show();
                    // Single throws unless the form holds exactly one UserControl, the calculator
                    // itself.
                    UserControl calculator = form.Controls.OfType<UserControl>().Single();
                    // Inputs come as name and value pairs. An odd count would index past the end
                    // on the last value.
                    for (int i = 0; i < inputs.Length; i += 2)
                    {
                        Control input = FormDriver.Get<Control>(calculator, inputs[i]);
                        ComboBox combo = input as ComboBox;
                        if (combo != null)
                        {
                            // FindStringExact gives -1 when no item matches. The assert then fails
                            // on a misspelt item text instead of leaving the combo unselected.
                            combo.SelectedIndex = combo.FindStringExact(inputs[i + 1]);
                            Assert.NotEqual(-1, combo.SelectedIndex);
                        }
                        else
                            input.Text = inputs[i + 1];
                    }
                    FormDriver.Get<Button>(calculator, "btnCalculate").PerformClick();
                    // Type.GetField with a name alone finds only public fields. A calculator with
                    // a public Result field is read through it, and any other through its private
                    // lblResult.
                    Control label = calculator.GetType().GetField("Result") != null ? FormDriver.Get<Control>(calculator, "Result") : FormDriver.Get<Control>(calculator, "lblResult");
                    result = label.Text;
                    // Closed inside the using block, which then disposes the form.
                    form.Close();
                }
            }).ToArray();
            return result;
        }

        static string Calculate(MedCalculator which, params string[] inputs)
        {
            string[] messages;
            string result = Calculate(which, out messages, inputs);
            Assert.Empty(messages);
            return result;
        }

        [Fact]
        public void AnionGapIsSodiumLessChlorideAndBicarbonate()
        {
            // 140 - (104 + 24) = 12
            Assert.Equal("Anion gap: 12 mEq/L", Calculate(MedCalculator.AnionGap,
                "txtSodium", "140", "txtChloride", "104", "txtBicarbonate", "24"));
        }

        /// <summary>
        /// Both a lone "." and an empty field count as invalid. One box is expected for the whole
        /// set, not one per bad field, and the label stays empty.
        /// </summary>
        [Fact]
        public void MissingOrNonNumericInputGivesAMessageAndNoResult()
        {
            string[] messages;
            string result = Calculate(MedCalculator.AnionGap, out messages,
                "txtSodium", "140", "txtChloride", ".", "txtBicarbonate", "");
            Assert.Equal(new[] { "Please enter a valid number in each field" }, messages);
            Assert.Equal("", result);
        }

        /// <summary>
        /// The exact surface area is 1.8447, so two decimals give 1.84, and 22.857 gives 22.9.
        /// </summary>
        [Fact]
        public void BmiAndBodySurfaceArea()
        {
            // 70 / 1.75^2 = 22.86; sqrt(175 x 70 / 3600) = 1.845
            Assert.Equal("BMI: 22.9 kg/m²\nBody surface area: 1.84 m²", Calculate(MedCalculator.Bmi,
                "txtWeight", "70", "txtHeight", "175"));
        }

        [Fact]
        public void CreatinineClearanceOfAWoman()
        {
            // (140 - 60) x 72 / (72 x 1.2) x 0.85 = 56.67
            Assert.Equal("Creatinine clearance: 56.7 mL/min", Calculate(MedCalculator.CreatinineClearance,
                "txtAge", "60", "txtWeight", "72", "txtCreatinine", "1.2", "cmbSex", "Female"));
        }

        [Fact]
        public void FractionalExcretionOfSodium()
        {
            // 20 x 2 / (140 x 100) x 100 = 0.286
            Assert.Equal("FENa: 0.29 %", Calculate(MedCalculator.FractionalExcretionOfSodium,
                "txtSerumSodium", "140", "txtUrineSodium", "20", "txtSerumCreatinine", "2", "txtUrineCreatinine", "100"));
        }

        [Fact]
        public void MeldCountsLowValuesAsOneAndCapsCreatinineAtFour()
        {
            // bilirubin 0.5 -> 1, creatinine 5 -> 4: 0.957 ln 4 + 1.12 ln 1.5 + 0.643 = 2.424 -> 2.4 -> 24
            Assert.Equal("MELD score: 24", Calculate(MedCalculator.MELD,
                "txtBilirubin", "0.5", "txtINR", "1.5", "txtCreatinine", "5"));
        }

        [Fact]
        public void RansonsCriteriaCountsAndMortality()
        {
            // met: age, WBC, LDH, BUN rise, calcium under 8 (PaO2 70 is not under 60): 5 -> 40 %
            Assert.Equal("Criteria met: 5\nMortality: 40 %", Calculate(MedCalculator.RansonsCriteria,
                "txtAge", "60", "txtWBC", "18000", "txtGlucose", "150", "txtLDH", "400", "txtAST", "100",
                "txtHematocrit", "5", "txtBUN", "6", "txtCalcium", "7.5", "txtPaO2", "70", "txtBaseDeficit", "2", "txtFluid", "3"));
        }

        /// <summary>
        /// Both the female and the Black factor apply to the same base value.
        /// </summary>
        [Fact]
        public void GlomerularFiltrationOfABlackWoman()
        {
            // 175 x 1.2^-1.154 x 60^-0.203 = 61.76; x 0.742 x 1.212 = 55.54
            Assert.Equal("GFR: 55.5 mL/min/1.73 m²", Calculate(MedCalculator.GlomerularFiltration,
                "txtCreatinine", "1.2", "txtAge", "60", "cmbSex", "Female", "cmbRace", "Black"));
        }

        [Fact]
        public void AaOxygenGradientAtSeaLevel()
        {
            // 0.21 x (760 - 47) - 40 / 0.8 = 99.73; 99.73 - 90 = 9.73
            Assert.Equal("A-a gradient: 9.7 mmHg", Calculate(MedCalculator.A_aOxygenGradient,
                "txtFiO2", "21", "txtPaO2", "90", "txtPaCO2", "40"));
        }

        /// <summary>
        /// Each combo, such as Age, is found by field name and set by its range text. The points
        /// are those of the chosen rows.
        /// </summary>
        [Fact]
        public void ApacheTwoAddsThePointsOfTheSchemaRows()
        {
            // 5 + 3 + 2 + 2 + 1 + 1 + 0 + 1 + 1 + 6 + 2 + 1 = 25, Glasgow 3, emergency 5: 33
            Assert.Equal("33", Calculate(MedCalculator.ApacheScore,
                "Age", "65 - 74", "Temperature", "39 - 40.9", "Arterial", "50 - 69", "Heart", "110 - 139",
                "Respiratory", "25 - 34", "Oxygenation", "FiO2 < 0.5: PaO2 61 - 70", "pH", "7.33 - 7.49",
                "Sodium", "150 - 154", "Potassium", "3 - 3.4", "Creatinine", "2 - 3.4, acute renal failure",
                "Hematocrit", "20 - 29.9", "WBC", "15 - 19.9", "Glasgow", "3",
                "cmbChronic", "Emergency or non-operative"));
        }

        [Fact]
        public void ChildPughAddsThePointsOfTheSchemaRows()
        {
            // 2 + 3 + 1 + 2 + 3 = 11
            Assert.Equal("11", Calculate(MedCalculator.ChildPughScore,
                "Bilirubin", "2 - 3", "Albumin", "under 2.8", "INR", "under 1.7", "Ascites", "Slight", "Encephalopathy", "Grade 3 - 4"));
        }
    }
}
