/*
 * Declares twelve named members, valued 0 for Age through 11 for WBC by declaration order.
 */
namespace PmsBLayer
{
    public enum Apache
    {
        Age,
        Temperature,
        Arterial,
        Heart,
        Respiratory,
        Oxygenation,
        pH,
        Sodium,
        Potassium,
        Creatinine,
        Hematocrit,
        WBC
    }
}
