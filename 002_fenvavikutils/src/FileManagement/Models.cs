/*
 * Policy switches for filtering, overwriting and renaming; the first member of each is zero and so
 * its default.
 */
namespace fenvavik.utils.FileManagement
{
	public enum FilterPolicy
	{
		Permit, Avoid
	}

	public enum OverwritePolicy
	{
		NoOverwrite, OverwriteAll, Ask
	}

	public enum RenamePolicy
	{
		NoRename, Rename
	}
}
