/*
 * Enumerates the drive letters the system reports and builds, for each, a snapshot of its volume
 * label, serial number, maximum file name component length, drive type and byte counts through
 * kernel32 calls. GetAvailableUnits turns the logical-drive bitmask into root paths such as "C:\"
 * and hands each one to GetUnitByDriveLetter, which queries that volume and returns a read-only
 * Unit. The filtered overload reuses that full list. Values are read once at construction and
 * never refreshed.
 */
#region Using directives

using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Management;

#endregion

namespace fenvavik.utils.FileManagement
{
	public class Unit
    {
		/// <summary>
		/// Bit n stands for the n-th letter, matching the mask GetLogicalDrives returns: A is bit
		/// 0, C is bit 2 and Z is bit 25.
		/// </summary>
		private enum DriveLetterMasks : uint
		{ 
			A   = 0x00000001,
			B   = 0x00000002,
			C   = 0x00000004,
			D   = 0x00000008,
			E   = 0x00000010,
			F   = 0x00000020,
			G   = 0x00000040,
			H   = 0x00000080,
			I   = 0x00000100,
			J   = 0x00000200,
			K	= 0x00000400,
			L   = 0x00000800,
			M   = 0x00001000,
			N   = 0x00002000,
			O   = 0x00004000,
			P	= 0x00008000,
			Q	= 0x00010000,
			R	= 0x00020000,
			S	= 0x00040000,
			T	= 0x00080000,
			U   = 0x00100000,
			V   = 0x00200000,
			W   = 0x00400000,
			X   = 0x00800000,
			Y	= 0x01000000,
			Z   = 0x02000000 
		}

		/// <summary>
		/// Passed to SetErrorMode so the system hands critical errors back to the calling code
		/// instead of prompting.
		/// </summary>
		private static readonly uint SEM_FAILCRITICALERRORS = 0x0001;
		
		[DllImport("kernel32.dll",EntryPoint="GetVolumeInformation")]
		private static extern long GetVolumeInformation(string PathName, StringBuilder VolumeNameBuffer, uint VolumeNameSize, ref uint VolumeSerialNumber, ref uint MaximumComponentLength, ref uint FileSystemFlags, StringBuilder FileSystemNameBuffer, uint FileSystemNameSize);
		
		[DllImport("kernel32.dll",EntryPoint="GetDriveType")]
		private static extern uint GetDriveType(string PathName);
		
		[DllImport("kernel32.dll",EntryPoint="GetDiskFreeSpaceEx")]
		private static extern bool GetDiskFreeSpaceEx(string Path, ref ulong freeBytesAvailable, ref ulong totalNumberBytes, ref ulong totalNumberFreeBytes);
		
		[DllImport("kernel32.dll",EntryPoint="GetLogicalDrives")]
		private static extern uint GetLogicalDrives();
		
		[DllImport("kernel32.dll",EntryPoint="CreateFileA")]
		private static extern long CreateFileA(string lpFileName, long dwDesiredAccess, long dwShareMode, long lpSecurityAttributes, long dwCreationDisposition, long dwFlagsAndAttributes, long hTemplateFile);

		[DllImport("kernel32.dll",EntryPoint="CloseHandle")]
		private static extern long CloseHandle(long hObject);
		
		[DllImport("kernel32.dll",EntryPoint="DeviceIoControl")]
		private static extern long DeviceIoControl(long hDevice, long controlMode, StringBuilder lpInBuffer, long nInBufferSize, StringBuilder lpOutBuffer, long nOutBufferSize, long lpBytesReturned, StringBuilder lpOverlapped);
		
		[DllImport("kernel32.dll",EntryPoint="SetErrorMode")]
		private static extern uint SetErrorMode(uint errorMode);
		
		private string driveLetter;
		
		public string DriveLetter
		{
			get { return driveLetter; }
		}
		
		private ulong size;
		
		public ulong Size
		{
			get { return size; }
		}

		private ulong freeSpace;
		
		public ulong FreeSpace
		{
			get { return freeSpace; }
		}

		/// <summary>
		/// Holds the raw GetDriveType code cast to DriveType.
		/// </summary>
		private DriveType type;
		
		public DriveType Type
		{
			get { return type; }
		}

		/// <summary>
		/// Decimal text of the 32-bit volume serial number.
		/// </summary>
		private string serialNumber;
		
		public string SerialNumber
		{
			get { return serialNumber; }
		}
		
		private string description;
		
		public string Description
		{
			get { return description; }
		}
		
		private uint maxCharsPerFile;
		
		public uint MaxCharsPerFile
		{
			get { return maxCharsPerFile; }
		}
		
		public Unit()
		{ }

		public Unit(string description, string driveLetter, ulong freeSpace, uint maxChars, string serial, ulong size, DriveType type)
		{
			this.description = description;
			this.driveLetter = driveLetter;
			this.freeSpace = freeSpace;
			this.maxCharsPerFile = maxChars;
			this.serialNumber = serial;
			this.size = size;
			this.type = type;
		}
		
		/// <summary>
		/// Tests each letter bit against the mask in the enum's ascending order and builds root
		/// strings from the enum names; a mask of 0x0000000C yields "C:\" and "D:\". Each root is
		/// then queried in full, so the array keeps that order and has one Unit per set bit.
		/// </summary>
		public static Unit[] GetAvailableUnits()
		{
			uint logicalDrives = GetLogicalDrives();
			ArrayList list = new ArrayList();
			foreach(uint drive in Enum.GetValues(typeof(DriveLetterMasks)))
			{
				if((logicalDrives & drive) != 0)
					list.Add(Enum.GetName(typeof(DriveLetterMasks), (DriveLetterMasks)drive)+":\\");
			}

			Unit[] units = new Unit[list.Count];
			
			for(int i = 0; i < units.Length; i++)
				units[i] = GetUnitByDriveLetter((string)list[i]);
			
			return units;
		}
		
		/// <summary>
		/// Queries every drive first and then keeps those whose Type equals the argument; an empty
		/// array comes back when none match.
		/// </summary>
		public static Unit[] GetAvailableUnits(DriveType type)
		{
			Unit[] units = GetAvailableUnits();
			ArrayList list = new ArrayList();
			
			foreach(Unit u in units)
			{
				if(u.Type == type)
					list.Add(u);
			}
			
			return (Unit[]) list.ToArray(typeof(Unit));
		}
		
		/// <summary>
		/// Accepts a path or a drive letter and reduces it to its root, so "D:\data" becomes "D:\";
		/// that root is what the returned Unit keeps as DriveLetter.
		/// </summary>
		public static Unit GetUnitByDriveLetter(string driveLetter)
		{
			string root = Path.GetPathRoot(driveLetter);
			// Outside Windows a drive path has no root; its first three characters are the root.
			if (root.Length == 0 && driveLetter.Length > 1 && driveLetter[1] == ':')
				root = driveLetter.Substring(0, 2) + "\\";

			uint MaximumComponentLength = 0;
			uint FileSystemFlags = 0;
			uint VolumeSerialNumber = 0;

			// Both buffers have capacity 256, and that capacity is passed to the call as each
			// buffer's size.
			StringBuilder VolumeNameBuffer = new StringBuilder(256);
			StringBuilder FileSystemNameBuffer = new StringBuilder(256);

			// Set before the first query, so a drive with no media raises no system error box.
			SetErrorMode(SEM_FAILCRITICALERRORS);

			GetVolumeInformation(root, VolumeNameBuffer, (uint) VolumeNameBuffer.Capacity, ref VolumeSerialNumber, ref MaximumComponentLength, ref FileSystemFlags, FileSystemNameBuffer, (uint) FileSystemNameBuffer.Capacity);

			uint result = GetDriveType(root);

			// FreeSpace takes the bytes available to the calling user, not the total free bytes,
			// and Size takes the total bytes.
			ulong freeBytesAvailable = 0;
			ulong totalNumberBytes = 0;
			ulong totalNumberFreeBytes = 0;

			GetDiskFreeSpaceEx(root, ref freeBytesAvailable, ref totalNumberBytes, ref totalNumberFreeBytes);
			
			// The volume label becomes Description, and the file system name buffer is not kept.
			return new Unit(VolumeNameBuffer.ToString(), root, freeBytesAvailable, MaximumComponentLength, VolumeSerialNumber.ToString(), totalNumberBytes, (DriveType) result);
		}
	}
}
