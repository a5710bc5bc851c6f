/*
 * Runs the updater as a separate mono process in a fresh UpdaterLayout for each test, then checks
 * what it left behind. That means the trace log, the per-user config, the files the layout's
 * wyUpdate copied into the root, and the caller program's log. Each Run passes its two arguments
 * as given: a process id (0, -1 or a live caller's id) and true or false. Tests that start
 * CallerApp end the copies still running through KillCallers, which reads Linux /proc. One test
 * builds the updater's form in this process instead, with XDG_CONFIG_HOME pointing into the
 * layout.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Fenvavik.Tests.Updater
{
    public class UpdaterTests
    {
        [Fact]
        public void StartWithNothingNewChecksAndClosesTracingEachStep()
        {
            UpdaterLayout layout = new UpdaterLayout();

            // With no update folder, wyUpdate treats the installed 1.0.0 as the offered version
            // and reports that it is up to date.
            Assert.Equal(0, layout.Run("0", "false"));

            string trace = layout.Trace();
            Assert.Contains("Chequeo de ficheros necesarios: True", trace);
            Assert.Contains("Va a empezar el chequeo de actualizacion", trace);
            Assert.Contains("Ya está actualizado. Version: 1.0.0", trace);
            Assert.Contains("Formulario cerrado", trace);
            Assert.Contains("The End", trace);
            // Even a run with nothing to install leaves a per-user config behind.
            Assert.True(File.Exists(layout.UserConfig));
        }

        [Fact]
        public void OfferedUpdateEndsTheCallerInstallsAndRestartsIt()
        {
            UpdaterLayout layout = new UpdaterLayout();
            layout.Offer("1.1.0", "new");
            Process caller = Process.Start(new ProcessStartInfo("mono", "CallerApp.exe") { WorkingDirectory = layout.Root, UseShellExecute = false });
            // Gives the caller a second to start before its id is handed to the updater.
            Thread.Sleep(1000);

            layout.Run(caller.Id.ToString(), "false");

            // The caller must end within 5 seconds. The new app.txt and client version then show
            // that wyUpdate installed 1.1.0.
            Assert.True(caller.WaitForExit(5000));
            Assert.Equal("new", File.ReadAllText(Path.Combine(layout.Root, "app.txt")));
            Assert.StartsWith("1.1.0", File.ReadAllText(Path.Combine(layout.Root, "client.wyc")));
            Assert.Contains("<InstallOK>true</InstallOK>", layout.UserConfigText);
            string log = Path.Combine(layout.Root, "callerapp.log");
            // Polls up to 50 × 100 ms. The two expected lines stand for the caller's first start
            // and its restart.
            for (int i = 0; i < 50 && File.ReadAllLines(log).Length < 2; i++)
                Thread.Sleep(100);
            Assert.Equal(2, File.ReadAllLines(log).Length);
            KillCallers(layout.Root);
        }

        [Fact]
        public void WithoutAutostartAnOfferLeavesTheMarkerFileAndInstallsNothing()
        {
            UpdaterLayout layout = new UpdaterLayout();
            layout.Offer("1.1.0", "new");
            // Turns autostart off in a per-user config copied from the shipped updateConfig.xml.
            layout.UserSetting("AutostartUpdate", "false");

            layout.Run("-1", "false");

            // The marker file holds a date less than a minute old, and the missing app.txt shows
            // that nothing was installed.
            DateTime written = DateTime.Parse(File.ReadAllText(Path.Combine(layout.Root, "wyupdateavailable.upd")).Trim());
            Assert.True(DateTime.Now - written < TimeSpan.FromMinutes(1));
            Assert.False(File.Exists(Path.Combine(layout.Root, "app.txt")));
            Assert.Contains("<InstallOK>true</InstallOK>", layout.UserConfigText);
        }

        [Fact]
        public void UpdateOnlyStartsWyUpdateAndOpensNoWindow()
        {
            UpdaterLayout layout = new UpdaterLayout();
            layout.Offer("1.1.0", "new");

            layout.Run("0", "true");

            string app = Path.Combine(layout.Root, "app.txt");
            // app.txt can appear after the run returns, so this polls up to 100 × 100 ms.
            for (int i = 0; i < 100 && !File.Exists(app); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(app));
            Assert.Contains("Solo actualizacion", layout.Trace());
            Assert.DoesNotContain("Iniciado aplicacion", layout.Trace());
        }

        [Fact]
        public void FailedCheckSkipsTheNextStartOnceThenChecksAgain()
        {
            // wyUpdate's /check fails because Version cannot parse this client version.
            UpdaterLayout layout = new UpdaterLayout("not-a-version");

            layout.Run("0", "false");
            Assert.Contains("Chequeo ha fallado", layout.Trace());
            Assert.Contains("<InstallOK>false</InstallOK>", layout.UserConfigText);
            // The failure is written only to the per-user config, and the shipped config in the
            // program folder keeps true.
            Assert.Contains("<InstallOK>true</InstallOK>", File.ReadAllText(Path.Combine(layout.Program, "updateConfig.xml")));

            layout.Run("0", "false");
            Assert.Contains("INCORRECTA", layout.Trace());
            Assert.Contains("<InstallOK>true</InstallOK>", layout.UserConfigText);
            // Splitting gives one piece more than there are matches, so 2 pieces mean one check
            // across both runs: the second run skipped its check and set InstallOK back to true.
            Assert.Equal(2, layout.Trace().Split(new[] { "Va a empezar el chequeo" }, StringSplitOptions.None).Length);

            layout.Run("0", "false");
            // 3 pieces show that the third run checks again.
            Assert.Equal(3, layout.Trace().Split(new[] { "Va a empezar el chequeo" }, StringSplitOptions.None).Length);
        }

        [Fact]
        public void FailedDownloadSavesTheFailureAndRestartsTheCaller()
        {
            UpdaterLayout layout = new UpdaterLayout();
            layout.Offer("1.1.0", "new");
            // Only version.txt is left in the offer. wyUpdate skips that file when copying, so the
            // download finds no files and fails.
            File.Delete(Path.Combine(layout.Root, "update", "app.txt"));

            layout.Run("-1", "false");

            Assert.Contains("Extraccion o descarga han fallado", layout.Trace());
            Assert.Contains("<InstallOK>false</InstallOK>", layout.UserConfigText);
            string log = Path.Combine(layout.Root, "callerapp.log");
            // Polls up to 5 seconds for the restarted caller's log.
            for (int i = 0; i < 50 && !File.Exists(log); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(log));
            KillCallers(layout.Root);
        }

        [Fact]
        public void AnUnreadableConfigStillOpensTheWindowAndChecks()
        {
            UpdaterLayout layout = new UpdaterLayout();
            Directory.CreateDirectory(layout.AppData);
            File.WriteAllText(layout.UserConfig, "not xml");

            Assert.Equal(0, layout.Run("0", "false"));

            Assert.Contains("Ya está actualizado. Version: 1.0.0", layout.Trace());
            Assert.Contains("The End", layout.Trace());
        }

        [Theory]
        [InlineData("wyUpdate.exe", "ejecutable de WyUpdate")]
        [InlineData("client.wyc", "fichero de cliente de WyUpdate")]
        [InlineData("TorveRa/updateConfig.xml", "fichero de configuración de TorveRa")]
        public void EachMissingFileIsLoggedAsAnErrorAndNothingElseHappens(string missing, string error)
        {
            UpdaterLayout layout = new UpdaterLayout();
            // Each case removes one file the updater needs. The error log names that file, and the
            // run neither opens the window nor writes a per-user config.
            File.Delete(Path.Combine(layout.Root, missing));

            layout.Run("0", "false");

            Assert.Contains(error, File.ReadAllText(Path.Combine(layout.AppData, "Trazas", "errores.log"), System.Text.Encoding.Unicode));
            Assert.DoesNotContain("Iniciado aplicacion", layout.Trace());
            Assert.False(File.Exists(layout.UserConfig));
        }

        [Theory]
        [InlineData(false, 1.0)]
        [InlineData(true, 0.0)]
        public void WindowTurnsOpaqueAfterShowDelayUnlessAlwaysOnBackground(bool background, double opacity)
        {
            UpdaterLayout layout = new UpdaterLayout();
            layout.UserSetting("ShowDelay", "1234");
            layout.UserSetting("AlwaysOnBackground", background ? "true" : "false");
            // The form is created in this process and finds its per-user config through this
            // variable. The finally block clears it so later tests see none.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(layout.Root, "home", ".config"));
            try
            {
                using (Fenvavik.TorveRa.UpdaterForm form = new Fenvavik.TorveRa.UpdaterForm(-1, false))
                {
                    Type type = typeof(Fenvavik.TorveRa.UpdaterForm);
                    // tmrOpacity is private, so reflection reads it. Its Interval comes from
                    // ShowDelay, and the form starts fully transparent.
                    System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)type.GetField("tmrOpacity", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Assert.Equal(1234, timer.Interval);
                    Assert.Equal(0.0, form.Opacity);

                    // Calls the tick handler directly instead of waiting 1234 ms.
                    type.GetMethod("OnTimerOpacity_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { timer, EventArgs.Empty });

                    Assert.Equal(opacity, form.Opacity);
                    Assert.False(timer.Enabled);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            }
        }

        static void KillCallers(string root)
        {
            foreach (Process p in Process.GetProcesses())
                try
                {
                    // Matches callers by the full path in their command line, so only callers from
                    // this layout are killed. Processes that exit meanwhile or cannot be read
                    // throw and are skipped.
                    if (File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(Path.Combine(root, "CallerApp.exe")))
                        p.Kill();
                }
                catch { }
        }
    }
}
