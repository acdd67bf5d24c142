using System;
using System.Windows.Forms;

namespace PmsControls
{
    // Placeholder until the calculators issue: the members MedicalCalculator uses, no layout yet.
    public class Apache2Score : UserControl
    {
        public ComboBox Age = new ComboBox(), Temperature = new ComboBox(), Arterial = new ComboBox(), Heart = new ComboBox(),
            Respiratory = new ComboBox(), Oxygenation = new ComboBox(), pH = new ComboBox(), Sodium = new ComboBox(),
            Potassium = new ComboBox(), Creatinine = new ComboBox(), Hematocrit = new ComboBox(), WBC = new ComboBox();
        public TextBox Glasgow = new TextBox();
        public Label Result = new Label();
        public int Insufficiency;
        public event EventHandler CalculateClick;
    }
}
