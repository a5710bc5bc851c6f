using System;
using System.IO;

namespace Fenvavik.TorveRa.Global
{
    public class Utils
    {
        public static string GetUpdateAvailableFile()
        {
            // The helper runs one folder below the application; update files are looked up in that
            // parent folder.
            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string file = Path.Combine(Path.GetDirectoryName(path), "wyupdateavailable.upd");
            return file;
        }

        public static string GetWyUpdateLocation()
        {
            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string file = Path.Combine(Path.GetDirectoryName(path), "wyUpdate.exe");
            return file;
        }

        public static string GetWyUpdateClientLocation()
        {
            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string file = Path.Combine(Path.GetDirectoryName(path), "client.wyc");
            return file;
        }

        public static string GetConfigurationFileLocation()
        {
            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Unlike the wyUpdate files, the shipped config sits in this assembly's own folder,
            // not its parent.
            string file = Path.Combine( path, "updateConfig.xml");
            return file;
        }

        public static string GetAppConfigurationFileLocation()
        {
            // Reading this path creates the AppData folder as a side effect, even when only
            // checking for the file.
            string apppath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Fenvavik\WyUpdate");
            if( !Directory.Exists(apppath))
                Directory.CreateDirectory(apppath);

            string file = Path.Combine(apppath, "updateConfig.xml");
            return file;
        }

        /// <summary>
        /// Same folder as the per-user config, so logs and the user's settings are kept together.
        /// </summary>
        public static string GetAppDataFolder()
        {
            string apppath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Fenvavik\WyUpdate");
            if (!Directory.Exists(apppath))
                Directory.CreateDirectory(apppath);

            return apppath;
        }
    }
}
