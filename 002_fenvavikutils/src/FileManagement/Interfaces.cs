/*
 * Contracts for filename checks, renaming and keyed locking; LockObject reports its outcome as a
 * BlockAnswer and has an overload taking an int millis.
 */
namespace fenvavik.utils.FileManagement
{
	public interface IFilter
	{
		bool Check(string filename);
	}

	public interface IRename
	{
		string Rename(string filename);
	}

	public interface ISemaphore
	{
		BlockAnswer LockObject(string key, int millis);
		BlockAnswer LockObject(string key);
		void ReleaseObject(string key);
	}
}
