/*
 * Drive kinds stored as uint, with Unknown at zero as the default value.
 */
namespace fenvavik.utils.FileManagement
{
	public enum DriveType:uint
	{
		Unknown=0,
		Invalid=1,
		Removable=2,
		Fixed=3,
		Remote=4,
		CdRom=5,
		RamDisk=6
	}
}
