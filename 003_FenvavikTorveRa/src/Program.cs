/*
 * Entry point of the update launcher. It hooks UI-thread exceptions and exit logging, points the
 * tracer at the per-user data folder, then checks that the update tool, its client file and the
 * configuration exist. If they do and the last install was not marked as failed, it reads an
 * optional process ID and update-only flag from the arguments. With the flag set it just starts
 * the update tool; otherwise it runs UpdaterForm until that closes.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Threading;

using System.Windows.Forms;

using fenvavik.utils.Diagnostic;
using Fenvavik.TorveRa.Global;
using TraceLevel = fenvavik.utils.Diagnostic.TraceLevel;

namespace Fenvavik.TorveRa
{
    static class Program
    {
        const string FILE_NAME = "Program.cs";
        const string CLASS_NAME = "Program";

        /// <summary>
        /// Punto de entrada principal de la aplicación.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Subscribed before any form runs so exceptions thrown on the UI thread during
            // Application.Run reach OnApplicationUnhandledException instead of the default error
            // dialog.
            Application.ThreadException += new ThreadExceptionEventHandler(OnApplicationUnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            //Inicializamos el fichero donde trazamos
            InitializeTracer();

            // Escribimos una traza con la version y el SO donde se ejecuta
            TraceInit();

            // Proceso que lo arranca
            // Primer argumento		PID	int
            // Segundo argumento	si ha de buscar la actualizacion o no

            // 1.	Comprobamos que existen los ficheros wyUpdate.exe, client.wyc, updateConfig.xml
            if (!CheckFiles())
                return;

                // 2.	Comprobamos que la ultima instalacion fue correcta
            if (CheckLastInstall())
            {
                int processID = -1;
                bool updateonly = false;
                ProcessStartInfo si;
                if (args != null)
                {
                    TraceLog("Main", "Read Params");
                    if (args.Length > 0)
                    {
                        TraceLog("Main", "Param Read ProcessID ...");

                        // Example: args "1234 true" give 1234; a first argument "abc" gives 0, not
                        // the -1 default, since int.TryParse writes 0 on failure; -1 survives only
                        // when no argument is given.
                        int.TryParse(args[0], out processID);

                        TraceLog("Main", "Param ProcessID {0}", new object[] { processID });
                    }
                    if (args.Length > 1)
                    {
                        TraceLog("Main", "Param Read UpdateOnly ...");

                        // bool.TryParse accepts only "true" or "false" in any letter case, so "1"
                        // or "yes" leave updateonly false and the form path is taken.
                        bool.TryParse(args[1], out updateonly);

                        TraceLog("Main", "Param UpdateOnly {0}", new object[] { updateonly });
                    }
                }

                // In this branch the update tool starts with no arguments and no form or message
                // loop is run.
                if (updateonly) // Llamar a actualizacion y salir
                {
                    TraceLog("Main", "Solo actualizacion");
                    si = new ProcessStartInfo();
                    si.FileName = Utils.GetWyUpdateLocation();
                    si.Arguments = "";
                    Process.Start(si);
                }
                else
                {
                    // Reached only when updateonly is false, so the form is always constructed
                    // with false here.
                    ModoExe(processID, updateonly);
                }
            }
            // Written after the form closes, since Application.Run blocks, and also when
            // CheckLastInstall refuses; not written when CheckFiles fails, because Main returns
            // before this.
            TraceLog("Main", "============================== The End ==============================");
        }

        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            TraceLog("Application_ApplicationExit", "Se va a procedeer a salir de la aplicacion");
        }

        /// <summary>
        /// Logs exceptions raised on the UI thread while the message loop runs, with no dialog.
        /// </summary>
        static void OnApplicationUnhandledException(object source, ThreadExceptionEventArgs e)
        {
            TraceException(e.Exception, "OnApplicationUnhandledException", false, "Excepción no controlada");
        }


        /// <summary>
        /// Tests all three files rather than stopping at the first gap, so each missing file gets
        /// its own error entry; the result is true only when every one exists.
        /// </summary>
        static bool CheckFiles()
        {
            bool iRetOk = true;
            if (!File.Exists(Utils.GetWyUpdateLocation()))
            {
                TraceError("CheckFiles", "No puede actualizar no existe el ejecutable de WyUpdate. El fichero {0} no existe", Utils.GetWyUpdateLocation());
                iRetOk = false;
            }
            if (!File.Exists(Utils.GetWyUpdateClientLocation()))
            {
                TraceError("CheckFiles", "No puede actualizar no existe el fichero de cliente de WyUpdate. El fichero {0} no existe", Utils.GetWyUpdateClientLocation());
                iRetOk = false;
            }
            if (!File.Exists(Utils.GetConfigurationFileLocation()))
            {
                TraceError("CheckFiles", "No puede actualizar no existe el fichero de configuración de TorveRa. El fichero {0} no existe", Utils.GetConfigurationFileLocation());
                iRetOk = false;
            }
            TraceLog("CheckFiles", "Chequeo de ficheros necesarios: {0}", iRetOk);
            return iRetOk;
        }



        /// <summary>
        /// Returns false only when the loaded configuration has InstallOK false; it then sets the
        /// flag back to true and saves it, so just this launch skips the update and the next one
        /// proceeds. A missing shipped file leaves the defaults, where InstallOK is true, and a
        /// load that throws leaves Config null; both return true.
        /// </summary>
        static bool CheckLastInstall()
        {
            SetupReader config = new SetupReader();
            if( config != null )
                config.LoadConfig();
            if (config.Config != null)
            {
                if (!config.Config.InstallOK)
                {
                    TraceLog("CheckLastInstall", "El ultimo intento de actualizacion fue INCORRECTA no se intenta actualizar");
                    config.Config.InstallOK = true;
                    config.SaveConfig();
                    return false;
                }
                else
                    TraceLog("CheckLastInstall", "La última actualización se instaló correctamente.");
            }
            return true;
        }


        /// <summary>
        /// Application.Run blocks on the form's message loop, so this returns only when the form
        /// closes or the application exits.
        /// </summary>
        static void ModoExe(int processID, bool updateonly)
        {
            TraceLog("Main", "Iniciado aplicacion. Proceso padre {0}", processID);
            UpdaterForm f = new UpdaterForm(processID, updateonly);
            Application.Run(f);
        }

        /// <summary>
        /// Each lookup has its own empty catch so a failure logs "?" in its place instead of
        /// stopping start-up.
        /// </summary>
        static void TraceInit()
        {
            string sVersion = "?";
            try { sVersion = System.Reflection.Assembly.GetCallingAssembly().GetName().Version.ToString(); }
            catch { }
            string sSO = "?";
            try { sSO = System.Environment.OSVersion.ToString(); }
            catch { }

            TraceLogInit("Main", "=============================================================================");
            TraceLogInit("Main", "=======  INICIO TorveRa: {0} Sistema operativo: {1}  =======", sVersion, sSO);
            TraceLogInit("Main", "=============================================================================");
        }

        /// <summary>
        /// Runs before any entry is written: the base path is the per-user folder from
        /// Utils.GetAppDataFolder, created if missing, with MaxFiles 2 and MaxSize 20 × 1024 × 1024
        /// = 20,971,520.
        /// </summary>
        static void InitializeTracer()
        {
            IxTrace.BasePath = Utils.GetAppDataFolder();
            IxTrace.EncryptAll = false;
            IxTrace.MaxFiles = 2;
            IxTrace.MaxSize = 20 * (1024 * 1024);
        }


        /// <summary>
        /// Each helper treats message as a composite format string filled from list, so literal
        /// braces must be doubled and a placeholder beyond list raises FormatException; they differ
        /// only in level and type.
        /// </summary>
        private static void TraceLogInit(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list), TraceLevel.IxLOG_CONTROL, TraceType.IxTRACE_INITIALIZE, FILE_NAME, functionname, CLASS_NAME);
        }
        private static void TraceLogEnd(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list), TraceLevel.IxLOG_CONTROL, TraceType.IxTRACE_END, FILE_NAME, functionname, CLASS_NAME);
        }
        private static void TraceLog(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list), TraceLevel.IxLOG_CONTROL, TraceType.IxTRACE_LOG, FILE_NAME, functionname, CLASS_NAME);
        }
        /// <summary>
        /// Uses WriteLogAndError with the important level instead of WriteLog.
        /// </summary>
        private static void TraceError(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLogAndError(string.Format(message, list), TraceLevel.IxLOG_IMPORTANT, TraceType.IxTRACE_ERROR, FILE_NAME, functionname, CLASS_NAME);
        }
        private static void TraceWarning(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list), TraceLevel.IxLOG_ERROR, TraceType.IxTRACE_WARNING, FILE_NAME, functionname, CLASS_NAME);
        }

        /// <summary>
        /// These overloads log only ex.Message, then pass the exception to WriteException; the ones
        /// without showdialog pass false.
        /// </summary>
        private static void TraceException(Exception ex, string functionname)
        {
            IxTrace.WriteLog(ex.Message, TraceLevel.IxLOG_IMPORTANT, TraceType.IxTRACE_ERROR, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(ex, false);
        }
        private static void TraceException(Exception ex, string functionname, bool showdialog)
        {
            IxTrace.WriteLog(ex.Message, TraceLevel.IxLOG_IMPORTANT, TraceType.IxTRACE_ERROR, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(ex, showdialog);
        }
        /// <summary>
        /// The formatted text goes before a CRLF and the exception message in the log, and alone as
        /// the text given to WriteException.
        /// </summary>
        private static void TraceException(Exception ex, string functionname, bool showdialog, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list) + "\r\n" + ex.Message, TraceLevel.IxLOG_IMPORTANT, TraceType.IxTRACE_ERROR, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(string.Format(message, list), ex, showdialog);
        }
        
        private static void TraceException(Exception ex, string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list) + "\r\n" + ex.Message, TraceLevel.IxLOG_IMPORTANT, TraceType.IxTRACE_ERROR, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(string.Format(message, list), ex, false);
        }
    }
}
