using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Fenvavik.Tests.Updater
{
    /// <summary>
    /// The updater's folder layout in a temporary folder: the updater in TorveRa/, the wyUpdate stand-in,
    /// client.wyc and the caller program above it, and a home of its own for the per-user AppData folder.
    /// </summary>
    public class UpdaterLayout
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "torvera-" + Guid.NewGuid().ToString("N"));
        public string Program { get { return Path.Combine(Root, "TorveRa"); } }
        public string AppData { get { return Path.Combine(Root, "home", ".config", "Fenvavik\\WyUpdate"); } }
        public string UserConfig { get { return Path.Combine(AppData, "updateConfig.xml"); } }

        public UpdaterLayout(string installed = "1.0.0")
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Program);
            foreach (string file in Directory.GetFiles(bin))
                if (file.EndsWith(".dll") || file.EndsWith("FenvavikTorveRa.exe") || file.EndsWith("updateConfig.xml"))
                    File.Copy(file, Path.Combine(Program, Path.GetFileName(file)));
            File.Copy(Path.Combine(bin, "wyUpdate.exe"), Path.Combine(Root, "wyUpdate.exe"));
            File.Copy(Path.Combine(bin, "CallerApp.exe"), Path.Combine(Root, "CallerApp.exe"));
            File.WriteAllText(Path.Combine(Root, "client.wyc"), installed + "\nupdate\n");
        }

        /// <summary>Offers an update of the given version holding one file, app.txt.</summary>
        public void Offer(string version, string content)
        {
            Directory.CreateDirectory(Path.Combine(Root, "update"));
            File.WriteAllText(Path.Combine(Root, "update", "version.txt"), version);
            File.WriteAllText(Path.Combine(Root, "update", "app.txt"), content);
        }

        /// <summary>Writes the per-user config: the shipped one with one element's value replaced.</summary>
        public void UserSetting(string element, string value)
        {
            string xml = File.Exists(UserConfig) ? File.ReadAllText(UserConfig) : File.ReadAllText(Path.Combine(Program, "updateConfig.xml"));
            Directory.CreateDirectory(AppData);
            File.WriteAllText(UserConfig, System.Text.RegularExpressions.Regex.Replace(xml, "<" + element + ">[^<]*<", "<" + element + ">" + value + "<"));
        }

        public string UserConfigText { get { return File.ReadAllText(UserConfig); } }

        /// <summary>Starts the updater as its users do and waits for it to end.</summary>
        public int Run(params string[] args)
        {
            ProcessStartInfo si = new ProcessStartInfo("mono", "FenvavikTorveRa.exe " + string.Join(" ", args));
            si.WorkingDirectory = Program;
            si.UseShellExecute = false;
            si.EnvironmentVariables["HOME"] = Path.Combine(Root, "home");
            si.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (Process p = Process.Start(si))
            {
                if (!p.WaitForExit(60000))
                {
                    p.Kill();
                    throw new TimeoutException("The updater did not end");
                }
                return p.ExitCode;
            }
        }

        public string Trace()
        {
            string log = Path.Combine(AppData, "Trazas", "traza.log");
            return File.Exists(log) ? File.ReadAllText(log, Encoding.Unicode) : "";
        }
    }
}
