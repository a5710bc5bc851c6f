/*
 * Loads and saves the updater's UpdateConfig through ConfigManager, working with two copies of the
 * file: the one shipped beside the assembly and a per-user copy under application data. LoadConfig
 * requires the shipped file, copies it to the per-user location the first time, then reads
 * whichever copy CurrentConfigFilePath picks, the per-user one whenever it exists. SaveConfig
 * writes back to that same current path, so changes land in the per-user copy once it has been
 * created. The private trace helpers tag every entry with this file and class.
 */
using System;
using System.Xml.Serialization;
using System.IO;

using fenvavik.utils;
using fenvavik.utils.Diagnostic;
using Fenvavik.TorveRa.Global;

namespace Fenvavik.TorveRa
{
	/// <summary>
	///		Métodos para la comprobación de actualizaciones del software.
	/// </summary>
	/// 
	public class SetupReader
	{
        const string FILE_NAME = "SetupReader.cs";
        const string CLASS_NAME = "SetupReader";

        /// <summary>
        /// Starts as a default UpdateConfig from the constructor, is replaced by LoadConfig with
        /// the loaded object or set to null when loading throws; Config exposes this instance, so
        /// callers edit it before SaveConfig.
        /// </summary>
        UpdateConfig config;

        void TraceLog(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list), TraceLevel.IxLOG_CONTROL, TraceType.IxTRACE_LOG, FILE_NAME, functionname, CLASS_NAME);
        }

        void TraceLogInit(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list), TraceLevel.IxLOG_CONTROL, TraceType.IxTRACE_INITIALIZE, FILE_NAME, functionname, CLASS_NAME);
        }

        void TraceLogEnd(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list), TraceLevel.IxLOG_CONTROL, TraceType.IxTRACE_END, FILE_NAME, functionname, CLASS_NAME);
        }

        void TraceLog(string functionname, TraceLevel tracelevel, TraceType tracetype, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list), tracelevel, tracetype, FILE_NAME, functionname, CLASS_NAME);
        }

        void TraceError(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLogAndError(string.Format(message, list), TraceLevel.IxLOG_IMPORTANT, TraceType.IxTRACE_ERROR, FILE_NAME, functionname, CLASS_NAME);
        }

        void TraceWarning(string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list), TraceLevel.IxLOG_ERROR, TraceType.IxTRACE_WARNING, FILE_NAME, functionname, CLASS_NAME);
        }

        /// <summary>
        /// Unlike the helpers in Program, these log ex.ToString(), so the stack trace goes into the
        /// entry too.
        /// </summary>
        void TraceException(Exception ex, string functionname)
        {
            IxTrace.WriteLog(ex.ToString(), TraceLevel.IxLOG_IMPORTANT, TraceType.IxTRACE_ERROR, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(ex, false);
        }
        void TraceException(Exception ex, string functionname, bool showdialog)
        {
            IxTrace.WriteLog(ex.ToString(), TraceLevel.IxLOG_IMPORTANT, TraceType.IxTRACE_ERROR, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(ex, showdialog);
        }
        void TraceException(Exception ex, string functionname, bool showdialog, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list) + "\r\n" + ex.ToString(), TraceLevel.IxLOG_IMPORTANT, TraceType.IxTRACE_ERROR, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(string.Format(message, list), ex, showdialog);
        }

        void TraceException(Exception ex, string functionname, string message, params object[] list)
        {
            IxTrace.WriteLog(string.Format(message, list) + "\r\n" + ex.ToString(), TraceLevel.IxLOG_IMPORTANT, TraceType.IxTRACE_ERROR, FILE_NAME, functionname, CLASS_NAME);
            IxTrace.WriteException(string.Format(message, list), ex, false);
        }

        public SetupReader()
        {
            config = new UpdateConfig();
        }

        public UpdateConfig Config
        {
            get
            {
                return config;
            }
        }

        public string ConfigFilePath
        {
            get
            {
                return Utils.GetConfigurationFileLocation();
            }
        }

        public string AppConfigFilePath
        {
            get
            {
                return Utils.GetAppConfigurationFileLocation();
            }
        }

        /// <summary>
        /// Checked on every read, so it switches to the per-user path as soon as that file appears,
        /// for example right after LoadConfig copies it.
        /// </summary>
        public string CurrentConfigFilePath
        {
            get
            {
                if (System.IO.File.Exists(AppConfigFilePath))
                    return AppConfigFilePath;
                else
                    return ConfigFilePath;
            }
        }

        public bool LoadConfig()
        {
            try
            {
                // A missing shipped file returns false without touching config, so Config keeps
                // what it held before, the defaults for a fresh instance.
                if (!File.Exists( ConfigFilePath ))
                {
                    TraceError("LoadConfig", "No existe el fichero de configuracion {0}", ConfigFilePath);
                    return false;
                }
                if (!File.Exists(AppConfigFilePath))
                {
                    // Copy failures are swallowed: CurrentConfigFilePath then still points at the
                    // shipped file and loading goes on from there.
                    try
                    {
                        System.IO.File.Copy(ConfigFilePath, AppConfigFilePath, true);
                    }
                    catch { }
                }

                // The trace names the shipped path even when the per-user copy is the one read.
                TraceLog("LoadConfig", "Se carga el fichero de configuración {0}", ConfigFilePath);
                config = (UpdateConfig)ConfigManager.Load(CurrentConfigFilePath, typeof(UpdateConfig));
            }
            catch(Exception ex)
            {
                // Null here makes the method return false and leaves Config null, which
                // CheckLastInstall in Program treats as a pass.
                config = null;
                TraceException(ex, "LoadConfig");
            }

            return config != null;
        }

        public bool SaveConfig()
        {
            bool succeed = false;
            try
            {
                // Creates the target folder if needed before saving; any exception from creation
                // or ConfigManager.Save is logged and makes the result false.
                if (!Directory.Exists(Path.GetDirectoryName(CurrentConfigFilePath)))
                {
                    TraceError("SaveConfig", "No existe la carpeta de configuración se va a crear una {0}", Path.GetDirectoryName(ConfigFilePath));
                    Directory.CreateDirectory(Path.GetDirectoryName(CurrentConfigFilePath));
                }

                TraceLog("LoadConfig", "Se guarda el fichero de configuración {0}", CurrentConfigFilePath);
                ConfigManager.Save(CurrentConfigFilePath, config);

                succeed = true;
            }
            catch (Exception ex)
            {
                TraceException(ex, "SaveConfig");
            }
            return succeed;
        }
	}
}
