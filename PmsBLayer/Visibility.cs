/*
 * Declares four members; All is 0 and so the default, and ChangeBackup is 3.
 */
namespace PmsBLayer
{
	public enum Visibility
	{
		All,
		Restore,
		Backup,
		ChangeBackup
	}
}
