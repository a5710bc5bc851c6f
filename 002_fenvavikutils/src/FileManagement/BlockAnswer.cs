/*
 * Result of ISemaphore.LockObject: Ok is zero, then a timeout and a blocking failure.
 */
namespace fenvavik.utils.FileManagement
{
	public enum BlockAnswer
	{
		Ok=0,
		ExceededTime=1,
		ErrorBlocking=2
	}
}
