/*
 * Holds the updater's settings as a serializable object that SetupReader loads and saves through
 * ConfigManager; field initializers give the values a new instance carries when nothing is loaded,
 * such as InstallOK true, ShowDelay 5000 and AutostartUpdate true.
 */
using System;
using System.IO;
using System.Reflection;

namespace Fenvavik.TorveRa
{
    [Serializable]
    public class UpdateConfig
    {
        /// <summary>
        /// Program.CheckLastInstall sets this back to true after a false value has caused one
        /// skipped update.
        /// </summary>
        bool installok = true;
        private string callerAppName;
        int showdelay = 5000;
        bool autostartupdate = true;

        bool alwaysonbackground = false;

        public bool InstallOK
        {
            get
            {
                return installok;
            }
            set
            {
                installok = value;
            }
        }

        public bool AlwaysOnBackground
        {
            get
            {
                return alwaysonbackground;
            }
            set
            {
                alwaysonbackground = value;
            }
        }

        public int ShowDelay
        {
            get
            {
                return showdelay;
            }
            set
            {
                showdelay = value;
            }
        }

        public bool AutostartUpdate
        {
            get
            {
                return autostartupdate;
            }
            set
            {
                autostartupdate = value;
            }
        }

        public string CallerAppName
        {
            get
            {
                return callerAppName;
            }
            set
            {
                callerAppName = value;
            }
        }

        public string CallerExePath
        {
            get
            {
                // Example: with the assembly at C:\App\bin\x.exe and CallerAppName app.exe, this
                // gives C:\App\app.exe; it is computed on each read and not stored.
                string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                return Path.Combine(Path.GetDirectoryName(path), callerAppName);
            }
        }
    }
}
