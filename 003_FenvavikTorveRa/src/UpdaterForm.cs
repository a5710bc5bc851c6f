/*
 * A borderless, topmost window that starts fully transparent and drives a wyDay AutomaticUpdater
 * check, download and install on behalf of a caller process. The constructor loads the
 * configuration through SetupReader, arms a one-shot opacity timer and points the updater at the
 * wyUpdate executable. When the form is shown it either installs straight away or forces an update
 * check, and from then on the updater's events drive the work. The ready event closes the caller
 * and installs, or leaves a marker file when autostart is off. Success and failure events store
 * InstallOK in the configuration, most of them relaunch the caller, and then they end the
 * application. The shared setup field is loaded lazily by LoadSetup before each configuration read
 * or write, and the exit and updateavailable flags carry event results to OnFormShown.
 */
namespace Fenvavik.TorveRa
{
    using fenvavik.utils.Diagnostic;
    using Fenvavik.TorveRa.Global;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using wyDay.Controls;
    using TraceLevel = fenvavik.utils.Diagnostic.TraceLevel;

    public class UpdaterForm : Form
    {
        #region Members

        /// <summary>
        /// Both names tag every IxTrace entry written by the helpers below, and CLASS_NAME is also
        /// used as the form's Name.
        /// </summary>
        private const string FILE_NAME = "UpdaterForm.cs";
        private const string CLASS_NAME = "UpdaterForm";
        private System.ComponentModel.IContainer components;
        private AutomaticUpdater automaticUpdater;
        private System.Windows.Forms.Timer tmrOpacity;

        private bool updateonly;
        /// <summary>
        /// Set by the finishing event handlers, and read only in OnFormShown, where it makes the
        /// application quit instead of starting another check.
        /// </summary>
        private bool exit;
        /// <summary>
        /// Set by the UpdateAvailable event and read only in OnFormShown, so it only takes effect
        /// if the event fired before the form was shown.
        /// </summary>
        private bool updateavailable;

        /// <summary>
        /// Stays null until LoadSetup runs, and is replaced by a fresh SetupReader whenever its
        /// Config is null.
        /// </summary>
        private SetupReader setup;
        private System.Windows.Forms.GroupBox gbDecorator;
        private System.Windows.Forms.Button btnClose;

        #endregion

        #region Log functions

        /// <summary>
        /// Every helper formats the message with String.Format, so the placeholders must match the
        /// arguments; for example "Progreso {0}%" with no argument throws FormatException.
        /// </summary>
        private void TraceLog(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(String.Format(message, list), TraceLevel.High, TraceType.Normal, FILE_NAME, functionname, CLASS_NAME);
        }

        private void TraceLogInit(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(String.Format(message, list), TraceLevel.High, TraceType.Init, FILE_NAME, functionname, CLASS_NAME);
        }

        private void TraceLogEnd(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(String.Format(message, list), TraceLevel.High, TraceType.End, FILE_NAME, functionname, CLASS_NAME);
        }

        private void TraceLog(string functionname, TraceLevel tracelevel, TraceType tracetype, string message, params object[] list)
        {
            IxTrace.WriteLog(String.Format(message, list), tracelevel, tracetype, FILE_NAME, functionname, CLASS_NAME);
        }

        /// <summary>
        /// Only this helper goes through WriteLogAndError, and it logs at Low level with
        /// TraceType.Error.
        /// </summary>
        private void TraceError(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLogAndError(String.Format(message, list), TraceLevel.Low, TraceType.Error, FILE_NAME, functionname, CLASS_NAME);
        }

        private void TraceWarning(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(String.Format(message, list), TraceLevel.Medium, TraceType.Warning, FILE_NAME, functionname, CLASS_NAME);
        }

        /// <summary>
        /// Logs the full exception text and then hands the exception to WriteException with no
        /// dialog.
        /// </summary>
        private void TraceException(Exception ex, string functionname)
        {
            IxTrace.WriteLog(ex.ToString(), TraceLevel.Low, TraceType.Error, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(ex, false);
        }

        private void TraceException(Exception ex, string functionname, bool showdialog)
        {
            IxTrace.WriteLog(ex.ToString(), TraceLevel.Low, TraceType.Error, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(ex, showdialog);
        }

        /// <summary>
        /// The formatted message is written to the log ahead of the exception text and is also
        /// passed to WriteException together with the showdialog flag.
        /// </summary>
        private void TraceException(Exception ex, string functionname, bool showdialog, string message, params object[] list)
        {
            IxTrace.WriteLog(String.Format(message, list) + "\r\n" + ex.ToString(), TraceLevel.Low, TraceType.Error, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(String.Format(message, list), ex, showdialog);
        }

        private void TraceException(Exception ex, string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list) + "\r\n" + ex.ToString(), TraceLevel.Low, TraceType.Error, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(string.Format(message, list), ex, false);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// -1 means no caller process was given, and KillCallerProcess then does nothing.
        /// </summary>
        private int processId = -1;
        /// <summary>
        /// The configuration is loaded before InitializeComponent, but the timer exists only after
        /// it, so the Interval override has to come after that call.
        /// </summary>
        public UpdaterForm(int processId, bool updateonly)
        {
            //Cargamos la configuración
            bool loaded = LoadSetup();

            InitializeComponent();

            this.processId = processId;
            this.updateonly = updateonly;

            // A loaded configuration overrides the designer's 5000 ms delay before the window
            // turns opaque; without one the designer's delay stays.
            if(loaded)
                tmrOpacity.Interval = setup.Config.ShowDelay;
            // The timer does not tick until the message loop runs, and its first tick disables it,
            // so it fires exactly once.
            tmrOpacity.Enabled = true;

            string updaterlocation = Utils.GetWyUpdateLocation();
            TraceLog("GetWyUpdateLocation", "Ruta del actualizador {0}", updaterlocation);

            // The location comes from Utils and has to be set before the forced check in
            // OnFormShown starts wyUpdate.
            automaticUpdater.wyUpdateLocation = updaterlocation;
        }

        #endregion

        #region Dispose

        //Clean up any resources being used.
        //<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the opacity timer, so disposing it also stops and releases the
            // timer.
            if(disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        //Required method for Designer support - do not modify the contents of this method with code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.automaticUpdater = new wyDay.Controls.AutomaticUpdater();
            this.tmrOpacity = new System.Windows.Forms.Timer(this.components);
            this.gbDecorator = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.automaticUpdater)).BeginInit();
            this.gbDecorator.SuspendLayout();
            this.SuspendLayout();
            //
            //automaticUpdater
            //
            this.automaticUpdater.BackColor = System.Drawing.SystemColors.Control;
            this.automaticUpdater.ContainerForm = this;
            this.automaticUpdater.GUID = "";
            this.automaticUpdater.Location = new System.Drawing.Point(7, 21);
            this.automaticUpdater.Name = "automaticUpdater";
            this.automaticUpdater.Size = new System.Drawing.Size(16, 16);
            this.automaticUpdater.TabIndex = 0;
            this.automaticUpdater.WaitBeforeCheckSecs = 5;
            this.automaticUpdater.wyUpdateCommandline = null;
            //
            //automaticUpdater.Events
            //
            this.automaticUpdater.Cancelled += new System.EventHandler(this.OnAutomaticUpdater_Cancelled);
            this.automaticUpdater.ProgressChanged += new wyDay.Controls.UpdateProgressChanged(this.OnAutomaticUpdater_ProgressChanged);
            this.automaticUpdater.ClosingAborted += new System.EventHandler(this.OnAutomaticUpdater_ClosingAborted);
            this.automaticUpdater.UpdateFailed += new wyDay.Controls.FailHandler(this.OnAutomaticUpdater_UpdateFailed);
            this.automaticUpdater.ReadyToBeInstalled += new System.EventHandler(this.OnAutomaticUpdater_ReadyToBeInstalled);
            this.automaticUpdater.UpToDate += new wyDay.Controls.SuccessHandler(this.OnAutomaticUpdater_UpToDate);
            this.automaticUpdater.DownloadingOrExtractingFailed += new wyDay.Controls.FailHandler(this.OnAutomaticUpdater_DownloadingOrExtractingFailed);
            this.automaticUpdater.BeforeDownloading += new wyDay.Controls.BeforeHandler(this.OnAutomaticUpdater_BeforeDownloading);
            this.automaticUpdater.CheckingFailed += new wyDay.Controls.FailHandler(this.OnAutomaticUpdater_CheckingFailed);
            this.automaticUpdater.UpdateSuccessful += new wyDay.Controls.SuccessHandler(this.OnAutomaticUpdater_UpdateSuccessful);
            this.automaticUpdater.BeforeChecking += new wyDay.Controls.BeforeHandler(this.OnAutomaticUpdater_BeforeChecking);
            this.automaticUpdater.UpdateAvailable += new System.EventHandler(this.OnAutomaticUpdater_UpdateAvailable);
            //
            //tmrOpacity
            //
            this.tmrOpacity.Interval = 5000;
            this.tmrOpacity.Tick += new System.EventHandler(this.OnTimerOpacity_Tick);
            //
            //gbDecorator
            //
            this.gbDecorator.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDecorator.Controls.Add(this.btnClose);
            this.gbDecorator.Controls.Add(this.automaticUpdater);
            this.gbDecorator.Location = new System.Drawing.Point(3, -2);
            this.gbDecorator.Margin = new System.Windows.Forms.Padding(0);
            this.gbDecorator.Name = "gbDecorator";
            this.gbDecorator.Padding = new System.Windows.Forms.Padding(0);
            this.gbDecorator.Size = new System.Drawing.Size(198, 58);
            this.gbDecorator.TabIndex = 1;
            this.gbDecorator.TabStop = false;
            //
            //btnClose
            //
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.Transparent;
            this.btnClose.Image = global::Fenvavik.TorveRa.Properties.Resources.Close;
            this.btnClose.Location = new System.Drawing.Point(174, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(22, 22);
            this.btnClose.TabIndex = 2;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.OnButtonClose_Click);
            //
            //UpdaterForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(204, 59);
            this.Controls.Add(this.gbDecorator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = UpdaterForm.CLASS_NAME;
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Checking updates";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.automaticUpdater)).EndInit();
            this.gbDecorator.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Events

        //<summary>
        //Método que se invoca al abrirse el formulario
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            // If a handler has already finished the run before the form is shown, the application
            // quits here without checking again.
            if(exit)
            {
                exit = true;
                Application.Exit();
                return;
            }

            if(updateavailable)
            {
                TraceLog("OnFormShown", "Abriendo el formulario: Hay una actualización disponible se va a instalar");
                InstallUpdate();
            }
            else // Forzamos la comprobación
            {
                TraceLog("OnFormShown", "Abriendo el formulario: Se va a proceder a verificar si hay actualizaciones pendientes");
                // The results arrive through the updater events wired in InitializeComponent, from
                // BeforeChecking onward.
                automaticUpdater.ForceCheckForUpdate();
            }
        }

        //<summary>
        //Se lanza al finalizar el delay de 'apertura' del formulario
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnTimerOpacity_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so that the window is revealed only once.
            tmrOpacity.Enabled = false;
            // The window becomes visible only when a configuration is loaded and
            // AlwaysOnBackground is false; otherwise it keeps the designer's opacity of 0 and
            // stays invisible.
            if(setup != null && setup.Config != null)
                if(!setup.Config.AlwaysOnBackground)
                    this.Opacity = 1;
        }

        //<summary>
        //Se lanza al cerrar el formulario
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            TraceLog("OnFormClosed", "Formulario cerrado -> Sender: {0}", sender);
        }

        //<summary>
        //Se lanza al estar cerrándose el formulario
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            TraceLog("OnFormClosing", "Cerrando formulario -> Sender: {0}", sender);
        }

        //<summary>
        //Botón de cierre que se ha añadido si se trata de un formulario sin bordes
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnButtonClose_Click(object sender, EventArgs e)
        {
            // Closing goes through OnFormClosing and then OnFormClosed, which only log.
            Close();
        }

        //<summary>
        //Método que se lanza en caso de que la actualización se haya realizado sin problemas
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_UpdateSuccessful(object sender, SuccessArgs e)
        {
            try
            {
                // A null argument is logged with "?" as the version rather than being
                // dereferenced.
                TraceLog("OnAutomaticUpdater_UpdateSuccessful", "Actualización instalada correctamente. Version: {0}", e != null ? e.Version : "?");
                // The result is stored before the caller is relaunched, and exit is set last, so
                // if saving or starting the caller throws, the catch logs it and exit stays false.
                SetInstallationResult(true);
                RestartCaller();
                exit = true;
            }
            catch(Exception ex)
            {
                TraceException(ex, "OnAutomaticUpdater_UpdateSuccessful");
            }
        }

        //<summary>
        //Método que se lanza cuando la actualización está lista para ser ejecutada
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_ReadyToBeInstalled(object sender, EventArgs e)
        {
            TraceLog("OnAutomaticUpdater_ReadyToBeInstalled", "La actualización está lista para ser ejecutada");

            // The caller is closed only when AutostartUpdate is on and a process id was given;
            // otherwise InstallUpdate writes the marker file and exits.
            KillCallerProcess();
            InstallUpdate();
        }

        //<summary>
        //Método que se lanza cuando el sistemaNO necesita actualízar
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_UpToDate(object sender, SuccessArgs e)
        {
            TraceLog("OnAutomaticUpdater_UpToDate", "Ya está actualizado. Version: {0}", e.Version);
            // No InstallOK result is saved on this path.
            Close();
        }

        //<summary>
        //Método que se lanza antes de que empiece la descarga de la actualización
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_BeforeDownloading(object sender, BeforeArgs e)
        {
            TraceLog("OnAutomaticUpdater_BeforeDownloading", "Va a empezar la descarga");

            // This uses the same visibility rule as the opacity timer, so a download reveals the
            // window even before the show delay has elapsed.
            if(setup != null && setup.Config != null)
                if(!setup.Config.AlwaysOnBackground)
                    this.Opacity = 1;
        }

        //<summary>
        //Evento que se lanza cuando ha habido un error al realizar la actualización
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_UpdateFailed(object sender, FailArgs e)
        {
            TraceLog("OnAutomaticUpdater_UpdateFailed", "{0} La actualización ha fallado. Motivo {1}", e.ErrorTitle, e.ErrorMessage);            
            // On a failed install the result is stored as false, the caller is still relaunched,
            // and the application exits.
            SetInstallationResult(false);
            RestartCaller();
            exit = true;
            Application.Exit();
        }

        //<summary>
        //Evento que se lanza cuando hay una actualización disponible
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_UpdateAvailable(object sender, EventArgs e)
        {
            TraceLog("OnAutomaticUpdater_UpdateAvailable", "Actualizacion disponible");
            updateavailable = true;
        }

        //<summary>
        //Se comprueba si hay problemas al descargar o extraer los ficheros
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_DownloadingOrExtractingFailed(object sender, FailArgs e)
        {
            TraceLog("OnAutomaticUpdater_DownloadingOrExtractingFailed", "{0} Extraccion o descarga han fallado. Motivo {1}", e.ErrorTitle, e.ErrorMessage);
            // This is handled the same way as a failed install: InstallOK is set to false, the
            // caller is relaunched, and the application exits.
            SetInstallationResult(false);
            RestartCaller();
            exit = true;
            Application.Exit();
        }

        //<summary>
        //Evento que indica que no se puede instalar. No está preparado para cerrarse
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_ClosingAborted(object sender, EventArgs e)
        {
            // This is only logged: the form stays open and no flag is changed.
            TraceLog("OnAutomaticUpdater_ClosingAborted", "No se puede instalar se aborta el cierre");
        }

        //<summary>
        //Evento que se lanza al haber tenido problemas al realizar el chequeo de actualización
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_CheckingFailed(object sender, FailArgs e)
        {
            TraceLog("OnAutomaticUpdater_CheckingFailed", "{0} Chequeo ha fallado. Motivo {1}", e.ErrorTitle, e.ErrorMessage);
            // Unlike the other failure handlers, a failed check does not relaunch the caller.
            SetInstallationResult(false);            
            exit = true;
            Application.Exit();
        }

        //<summary>
        //Evento que se lanza al cancelar
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_Cancelled(object sender, EventArgs e)
        {
            TraceLog("OnAutomaticUpdater_Cancelled", "Cancelado");
            // Cancelling stores no result and does not relaunch the caller.
            exit = true;
            Application.Exit();
        }

        //<summary>
        //Evento que se lanza en el momento de realizar la comprobación de actualización
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_BeforeChecking(object sender, BeforeArgs e)
        {
            TraceLog("OnAutomaticUpdater_BeforeChecking", "Va a empezar el chequeo de actualizacion");
        }

        //<summary>
        //Evento que indica el progreso de descarga
        //<param name="sender"></param>
        //<param name="e"></param>
        //</summary>
        private void OnAutomaticUpdater_ProgressChanged(object sender, int progress)
        {
            // Progress is only logged; the form shows no progress of its own.
            TraceLog("OnAutomaticUpdater_ProgressChanged", "Progreso {0}%", progress);
        }

        #endregion

        #region Privados

        private void InstallUpdate()
        {
            // If the configuration failed to load, the Config access below throws, and the catch
            // logs it instead of installing.
            try
            {
                // With AutostartUpdate off, nothing is installed now: a marker file records that
                // an update is pending, and the application quits.
                if(setup.Config.AutostartUpdate)
                {
                    TraceLog("InstallUpdate", "Se procede a instalar la actualización");
                    this.automaticUpdater.InstallNow();
                }
                else
                {
                    CreateUpdateAvailableFile();
                    Application.Exit();
                }
            }
            catch(Exception ex)
            {
                TraceException(ex, "InstallUpdate");
            }
        }

        private void CreateUpdateAvailableFile()
        {
            TraceLog("CreateUpdateAvailableFile", "Se procede a crear el fichero de 'actualizacion diponible'");
            try
            {
                string updateAvailableFilePath = Utils.GetUpdateAvailableFile();

                try
                {
                    // A failed delete is swallowed, because File.CreateText below overwrites an
                    // existing file anyway.
                    if(File.Exists(updateAvailableFilePath))
                        File.Delete(updateAvailableFilePath);
                }
                catch { }
                
                using(StreamWriter sw = File.CreateText(updateAvailableFilePath))
                {
                    // The file's only content is the local time at which it was written.
                    sw.WriteLine(DateTime.Now.ToString());
                }
                TraceLog("CreateUpdateAvailableFile", "Fichero de actualizacion creado correctamente {0}", updateAvailableFilePath);
                // InstallOK is set to true here, even though only the marker was written.
                SetInstallationResult(true);
            }
            catch(Exception ex)
            {
                TraceException(ex, "CreateUpdateAvailableFile");
            }
        }

        //<summary>
        //Mata el proceso padre
        //</summary>
        private void KillCallerProcess()
        {
            try
            {
                // This uses the same guard as InstallUpdate's autostart branch, so the caller is
                // closed only when an install is about to follow.
                if(setup.Config.AutostartUpdate && processId != -1)
                {
                    // GetProcessById throws if no process has that id, for example when the caller
                    // has already exited, and the catch below logs that.
                    using(Process process = Process.GetProcessById(processId))
                    {
                        TraceLog("KillCallerProcess", "Se va a cerrar el proceso padre ID: {0} Nombre: {1}", processId, (process != null ? process.ProcessName : "??"));
                        if(process != null)
                        {
                            process.Kill();
                            // Process.Kill returns before the process has fully exited, so a
                            // one-second pause comes before InstallNow runs.
                            Thread.Sleep(1000);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                TraceException(ex, "KillCallerProcess");
            }
        }

        //<summary>
        //Guarda el resultado de la instalación
        //<param name="resultOK"></param>
        //</summary>
        private void SetInstallationResult(bool resultOK)
        {
            // LoadSetup only reloads when no Config is held, so repeated calls write to the same
            // Config instance.
            if(!LoadSetup())
            {
                TraceLog("SetInstallationResult", "No se ha podido cargar la configuración. No se puede guardar el resultado de la instalación");
                return;
            }

            setup.Config.InstallOK = resultOK;
            // The flag is persisted through SaveConfig right away rather than being kept only in
            // memory.
            setup.SaveConfig();
        }

        //<summary>
        //Reinicia el proceso padre
        //</summary>
        private void RestartCaller()
        {
            if(!LoadSetup())
            {
                TraceLog("RestartCaller", "No se ha podido cargar la configuración. No se puede arrancar el proceso padre de nuevo");
                return;
            }
            TraceLog("RestartCaller", "Se va a arrancar el proceso padre {0}", setup.Config.CallerExePath);
            // The caller is started without waiting on it, and the returned Process handle is
            // released at once.
            using(Process.Start(setup.Config.CallerExePath)) { }
        }

        //<summary>
        //Devuelve true si se ha cargado correctamente la configuración
        //<returns></returns>
        //</summary>
        private bool LoadSetup()
        {
            // When setup exists but its Config is null, a new SetupReader replaces it, so every
            // call after a failed load tries again.
            if(setup == null || setup.Config == null)
            {
                setup = new SetupReader();
                // The result is whatever LoadConfig reports; false makes SetInstallationResult and
                // RestartCaller log and return without doing anything.
                return setup != null && setup.LoadConfig();
            }
            return true;
        }

        #endregion
    }
}
