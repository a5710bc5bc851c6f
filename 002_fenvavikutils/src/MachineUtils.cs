using System;
using System.Diagnostics;
using System.Windows.Forms;  
using System.Runtime.InteropServices;
 
namespace fenvavik.utils
{
	/// <summary>
	/// Obtiene datos del la maquina
	/// </summary>
	public class MachineUtils
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MachineUtils()
		{
		}

		/// <summary>
		/// Obtiene le nombre del PC
		/// </summary>
		public static string GetMachineName()
		{
			return System.Net.Dns.GetHostName();
		}

		/// <summary>
		/// Obtiene la mac del PC
		/// </summary>
		/// <param name="machineName">Maquina</param>
		/// <returns>La mac</returns>
		public static string GetMacAddress(string machineName)
		{
			System.Net.IPHostEntry iPHostEntry = null;
			try
			{
				iPHostEntry = System.Net.Dns.GetHostByName(machineName);
			}
			catch
			{
				// Any lookup failure gives the all-zero text instead of an exception.
				return "00-00-00-00-00-00";
			}
			System.Net.IPAddress[] addresses = iPHostEntry.AddressList;
			if (addresses.Length > 0)
			{
				byte[] baTempAddr = new byte[6];
				int len = baTempAddr.Length;
				byte[] baAddr = addresses[0].GetAddressBytes();
				// The four address bytes are read as one Int32 in their stored order. PhyAddrLen
				// goes in as the buffer size, 6, and the call may change it.
				int i32RetSendARP = SendARP(	BitConverter.ToInt32(baAddr,0),	0,			baTempAddr,		ref len);
				// Always all six bytes as upper-case hex joined by hyphens, e.g.
				// "00-1A-2B-3C-4D-5E"; bytes the call did not write stay zero.
				return System.BitConverter.ToString(baTempAddr, 0, 6);
			}
			else
			{
				return "00-00-00-00-00-00";
			}
		}

		/// <summary>
		/// Muestra la página web en el explorador
		/// </summary>
		public static void ShowExplorer(string url)
		{
			ModifyRegistry m = new ModifyRegistry();

			m.BaseRegistryKey = Microsoft.Win32.Registry.ClassesRoot;
			m.SubKey = "HTTP\\shell\\open\\command";
      
			string ShellValue = m.Read("");

			// The program ends at its closing quote when quoted, else at the first space.
			int iEnd = ShellValue.StartsWith("\"") ? ShellValue.IndexOf('"', 1) + 1 : ShellValue.IndexOf(" ");
			// IndexOf gives -1 when there is no space, and -1 + 1 = 0 when an opening quote has no
			// closing one; either way the whole value is the program. E.g. "C:\b.exe" "%1" gives
			// iEnd 10, program C:\b.exe and arguments ` "%1"`.
			if (iEnd <= 0) iEnd = ShellValue.Length;

			string sProgram =ShellValue.Substring(0,iEnd).Trim('"');

			string sArgs = ShellValue.Substring(iEnd);

			// Every %1 is replaced; a command without %1 starts the program without the url.
			sArgs = sArgs.Replace("%1",url);

			Process p=new Process();
			p.StartInfo.FileName=sProgram;
			p.StartInfo.Arguments=sArgs;
			p.Start();
		}

		/// <summary>
		/// Obtiene un número único
		/// </summary>
		/// <returns></returns>
		public static string GetUniqueNumber()
		{
			// Always 8 upper-case hex digits, zero-padded, e.g. a hash of 255 gives "000000FF".
			return ((uint)Guid.NewGuid().GetHashCode()).ToString("X8");
		}

		/// <summary>
		/// Obtiene la versión del sistema operativo
		/// </summary>
		/// <param name="OSVersion"></param>
		/// <returns></returns>
		public static string GetOS(OperatingSystem OSVersion)
		{
			string sOS="";
			Version vOS = OSVersion.Version;
			switch(OSVersion.Platform)
			{
				case PlatformID.Win32S:
					sOS = String.Format("Windows {0}.{1}",vOS.Major,vOS.Minor);
					break;
				case PlatformID.Win32Windows:
					if (vOS.Minor==0) sOS = "Windows 95";
					else if (vOS.Minor==10)  sOS = "Windows 98";
					else if (vOS.Minor==90)  sOS = "Windows Me";
					break;
				case PlatformID.Win32NT:
					// E.g. 5.1 gives "Windows XP", 4.0 "Windows NT 4.0", 6.1 "Windows 6.1".
					if (vOS.Major==5 && vOS.Minor==0)  sOS = "Windows 2000";
					else if (vOS.Major==5 && vOS.Minor==1)  sOS = "Windows XP";
					else if (vOS.Major<=4)  sOS = String.Format("Windows NT {0}.{1}",vOS.Major,vOS.Minor);
					else sOS = String.Format("Windows {0}.{1}",vOS.Major,vOS.Minor);
					break;
			}
			// Empty when the platform is none of the three cases, or a Win32Windows minor version
			// is not 0, 10 or 90.
			return sOS; 
		}

		#region W32 functions
		/// <summary>
		/// Obtiene la MAC (una pasada por el API)
		/// </summary>
		/// <param name="DestIP"></param>
		/// <param name="SrcIP"></param>
		/// <param name="pMacAddr"></param>
		/// <param name="PhyAddrLen"></param>
		/// <returns></returns>
		[DllImport("iphlpapi.dll", EntryPoint="SendARP", ExactSpelling=true)]
		public static extern int SendARP(Int32 DestIP,Int32 SrcIP,[Out] byte[] pMacAddr,ref int PhyAddrLen);
		#endregion

	}
}
