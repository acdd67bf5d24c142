/*
 * Declares four members; Note is 0 and so the default, and Edit_Plan is 3.
 */
namespace PmsBLayer
{
	public enum Entry
	{
		Note,
		Edit_Note,
		Plan,
		Edit_Plan
	}
}
