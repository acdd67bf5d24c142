/*
 * Declares ten members valued 0 to 9 in order; inserting or reordering members shifts every later
 * value.
 */
namespace PmsBLayer
{
    public enum MedCalculator
    {
        AnionGap,
        Bmi,
        CreatinineClearance,
	    FractionalExcretionOfSodium,
        ApacheScore,
        ChildPughScore,
        MELD,
        RansonsCriteria,
        GlomerularFiltration,
        A_aOxygenGradient
    }
}
