/*
 * Looks for another running process with the same name as this one and can kill it; isMutex is
 * true only when no such other process is found.
 */
using System.Diagnostics;

namespace fenvavik.utils
{
	public class RunningInstance
	{
		public RunningInstance()
		{
		}

		public Process IsRunningInstance(bool kill)
		{
			Process current = Process.GetCurrentProcess();
			Process[] processes = Process.GetProcessesByName(current.ProcessName);
			foreach (Process process in processes)
			{
				// The current process also matches its own name, so it is skipped by Id.
				if ((process.Id != current.Id))
				{
					if(kill)
						process.Kill();

					// Returns on the first match, so one call kills at most one other instance.
					return process;
				}
			}
			return null;
		}

		public bool isMutex()
		{
			return IsRunningInstance(false) == null;
		}

		public bool isMutex(bool bKill)
		{
			return IsRunningInstance(bKill) == null;
		}

	}//fin de la clase.
}
