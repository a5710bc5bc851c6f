/*
 * Names processor architectures by fixed numeric codes; values 4, 5, 7 and 8 have no name.
 */
namespace fenvavik.utils
{
	public enum Architecture
	{
		Unknown = -1,
		x86 = 0,
		MIPS = 1,
		Alpha = 2,
		PowerPC = 3,
		IntelItanium = 6,
		x64 = 9
	}
}
