/*
 * Declares five members, with New at 0 and so the default, up to Search at 4.
 */
namespace PmsBLayer
{
	public enum Mode
	{
		New,
		Second,
		Edit,
		FirstAdmiUser,
		Search
	}
}
