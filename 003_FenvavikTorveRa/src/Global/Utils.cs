/*
 * Builds the file paths the updater works with. The update tool, its client file and the
 * update-available marker sit one folder above the running assembly's folder. The shipped
 * configuration sits beside the assembly, and a per-user copy lives under the roaming application
 * data folder. The two application-data helpers create that folder when it is missing, so callers
 * can write into it straight away.
 */
using System;
using System.IO;

namespace Fenvavik.TorveRa.Global
{
    public class Utils
    {
        public static string GetUpdateAvailableFile()
        {
            // Example: with the assembly at C:\App\bin\x.exe, path is C:\App\bin and the result is
            // C:\App joined with the file name from Define.
            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            return Path.Combine(Path.GetDirectoryName(path), Define.UPDATE_AVAILABLE_FILE);
        }

        public static string GetWyUpdateLocation()
        {
            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            return Path.Combine(Path.GetDirectoryName(path), Define.WYUPDATE_EXE);
        }

        public static string GetWyUpdateClientLocation()
        {
            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            return Path.Combine(Path.GetDirectoryName(path), Define.WYUPDATE_CLIENT);
        }

        public static string GetConfigurationFileLocation()
        {
            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Unlike the three methods above, this resolves beside the assembly, not in its parent
            // folder.
            return Path.Combine( path, Define.CONFIG_PATH);
        }

        public static string GetAppConfigurationFileLocation()
        {
            string apppath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Fenvavik\WyUpdate");
            if( !Directory.Exists(apppath))
                Directory.CreateDirectory(apppath);

            return Path.Combine(apppath, Define.CONFIG_PATH);
        }

        public static string GetAppDataFolder()
        {
            string apppath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Fenvavik\WyUpdate");
            if (!Directory.Exists(apppath))
                Directory.CreateDirectory(apppath);

            return apppath;
        }
    }
}
