/*
 * Processor status codes; Unknown is zero, so an unset value reads as Unknown.
 */
namespace fenvavik.utils
{
	public enum CPUStatus
	{
		Unknown = 0,
		CPUEnabled = 1,
		CPUDisabledByUser = 2,
		CPUDisabledByBIOS = 3,
		CPUIsIdle = 4,
		Reserved1 = 5,
		Reserved2 = 6,
		Other = 7
	}
}
