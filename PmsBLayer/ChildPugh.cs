/*
 * Declares five members, valued 0 for Bilirubin through 4 for Encephalopathy in declaration order.
 */
namespace PmsBLayer
{
    public enum ChildPugh
    {
        Bilirubin,
        Albumin,
        INR,
        Ascites,
        Encephalopathy
    }
}
