using System;
using System.Windows.Forms;

namespace PmsControls
{
    // Placeholder until the calculators issue: the members MedicalCalculator uses, no layout yet.
    public class ChildPughScore : UserControl
    {
        public ComboBox Bilirubin = new ComboBox(), Albumin = new ComboBox(), INR = new ComboBox(), Ascites = new ComboBox(), Encephalopathy = new ComboBox();
        public Label Result = new Label();
        public event EventHandler ChildPughCalculate;
    }
}
