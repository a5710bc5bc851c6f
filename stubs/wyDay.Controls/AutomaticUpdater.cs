// Stand-in for the wyDay.Controls AutomaticUpdater control (outside code), written from its callers in
// UpdaterForm: only the members they use. It runs the updater program at wyUpdateLocation (here the
// wyUpdate stand-in) with /check, /download or /install, reads its one-line answer and raises the events.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace wyDay.Controls
{
    public delegate void UpdateProgressChanged(object sender, int progress);
    public delegate void FailHandler(object sender, FailArgs e);
    public delegate void SuccessHandler(object sender, SuccessArgs e);
    public delegate void BeforeHandler(object sender, BeforeArgs e);

    public class FailArgs : EventArgs
    {
        public string ErrorTitle { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class SuccessArgs : EventArgs
    {
        public string Version { get; set; }
    }

    public class BeforeArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class AutomaticUpdater : Control, ISupportInitialize
    {
        public Form ContainerForm { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// WaitBeforeCheckSecs and GUID are only stored, and no check ever starts by itself, unlike
        /// wyDay's control, which checks on its own after the wait.
        /// </summary>
        public int WaitBeforeCheckSecs { get; set; }
        public string wyUpdateCommandline { get; set; }
        public string wyUpdateLocation { get; set; }

        public event EventHandler Cancelled;
        public event UpdateProgressChanged ProgressChanged;
        public event EventHandler ClosingAborted;
        public event FailHandler UpdateFailed;
        public event EventHandler ReadyToBeInstalled;
        public event SuccessHandler UpToDate;
        public event FailHandler DownloadingOrExtractingFailed;
        public event BeforeHandler BeforeDownloading;
        public event FailHandler CheckingFailed;
        public event SuccessHandler UpdateSuccessful;
        public event BeforeHandler BeforeChecking;
        public event EventHandler UpdateAvailable;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Checks now; an offered update is then downloaded and reported ready to be installed.</summary>
        public void ForceCheckForUpdate()
        {
            if (Before(BeforeChecking))
                return;
            Run("/check", (ok, answer) =>
            {
                if (!ok)
                    Fail(CheckingFailed, "Checking failed", answer);
                else if (!answer.StartsWith("available "))
                {
                    if (UpToDate != null) UpToDate(this, new SuccessArgs { Version = Word(answer) });
                }
                else
                {
                    if (UpdateAvailable != null) UpdateAvailable(this, EventArgs.Empty);
                    Download();
                }
            });
        }

        void Download()
        {
            if (Before(BeforeDownloading))
                return;
            if (ProgressChanged != null) ProgressChanged(this, 0);
            Run("/download", (ok, answer) =>
            {
                if (!ok)
                    Fail(DownloadingOrExtractingFailed, "Download failed", answer);
                else
                {
                    if (ProgressChanged != null) ProgressChanged(this, 100);
                    if (ReadyToBeInstalled != null) ReadyToBeInstalled(this, EventArgs.Empty);
                }
            });
        }

        /// <summary>Installs the downloaded update; on success the container form is closed.</summary>
        public void InstallNow()
        {
            Run("/install", (ok, answer) =>
            {
                if (!ok)
                    Fail(UpdateFailed, "Update failed", answer);
                else
                {
                    if (UpdateSuccessful != null) UpdateSuccessful(this, new SuccessArgs { Version = Word(answer) });
                    if (ContainerForm != null) ContainerForm.Close();
                }
            });
        }

        bool Before(BeforeHandler handler)
        {
            BeforeArgs args = new BeforeArgs();
            if (handler != null) handler(this, args);
            if (args.Cancel && Cancelled != null)
                Cancelled(this, EventArgs.Empty);
            return args.Cancel;
        }

        void Fail(FailHandler handler, string title, string message)
        {
            if (handler != null) handler(this, new FailArgs { ErrorTitle = title, ErrorMessage = message });
        }

        static string Word(string answer)
        {
            return answer.Substring(answer.LastIndexOf(' ') + 1);
        }

        /// <summary>Runs the updater program off the UI thread and hands its answer back on it.</summary>
        void Run(string action, Action<bool, string> done)
        {
            if (!IsHandleCreated)
                CreateHandle();
            new Thread(() =>
            {
                bool ok;
                string answer;
                try
                {
                    // Each action starts a new updater process and reads one line from its
                    // standard output, unlike wyDay's control, which keeps wyUpdate running and
                    // talks to it over a named pipe.
                    ProcessStartInfo si = new ProcessStartInfo(wyUpdateLocation, (action + " " + wyUpdateCommandline).Trim());
                    si.UseShellExecute = false;
                    si.RedirectStandardOutput = true;
                    using (Process p = Process.Start(si))
                    {
                        answer = p.StandardOutput.ReadToEnd().Trim();
                        p.WaitForExit();
                        ok = p.ExitCode == 0;
                    }
                }
                catch (Exception ex)
                {
                    ok = false;
                    answer = ex.Message;
                }
                BeginInvoke(done, ok, answer);
            }) { IsBackground = true }.Start();
        }
    }
}
