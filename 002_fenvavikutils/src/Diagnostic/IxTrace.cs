using System;

namespace fenvavik.utils.Diagnostic
{
	/// <summary>
	/// Punto de acceso estático a las trazas de la aplicación. Los Tracer se crean en la primera
	/// escritura con los valores de BasePath, EncryptAll, MaxFiles y MaxSize de ese momento: la
	/// traza en BasePath\Trazas\traza.log y los errores, además, en BasePath\Trazas\errores.log.
	/// </summary>
	public sealed class IxTrace {
		private static string basepath=AppDomain.CurrentDomain.BaseDirectory;
		private static bool encryptall=false;
		private static int maxfiles=10;
		private static int maxsize=10000000;
		private static Tracer tracer=null;
		private static Tracer errortracer=null;
		private static object sync=new object();

		private IxTrace(){
		}

		/// <summary>
		/// Carpeta de las trazas. Al cambiarla se cierran los ficheros abiertos.
		/// </summary>
		public static string BasePath{
			get{ return basepath; }
			set{
				lock(sync){
					Close();
					basepath=value;
				}
			}
		}
		public static bool EncryptAll{
			get{ return encryptall; }
			set{ encryptall=value; }
		}
		public static int MaxFiles{
			get{ return maxfiles; }
			set{ maxfiles=value; }
		}
		public static int MaxSize{
			get{ return maxsize; }
			set{ maxsize=value; }
		}

		/// <summary>
		/// El Tracer del campo, creado en la primera llamada con los valores de ese momento.
		/// </summary>
		private static Tracer Open(ref Tracer opened,string filename){
			lock(sync){
				if (opened==null)
					opened=new Tracer(basepath,"Trazas",filename,maxsize,maxfiles,TraceLevel.Verbose,TraceFormat.Excel,encryptall);
				return opened;
			}
		}

		private static Tracer Log{
			get{ return Open(ref tracer,"traza.log"); }
		}

		private static Tracer ErrorLog{
			get{ return Open(ref errortracer,"errores.log"); }
		}

		public static bool WriteLog(string message,TraceLevel tracelevel,TraceType tracetype,string filename,string functionname,string classname){
			return Log.Write(message,tracelevel,tracetype,filename,functionname,classname);
		}

		/// <summary>
		/// Escribe en la traza y en el fichero de errores.
		/// </summary>
		public static bool WriteLogAndError(string message,TraceLevel tracelevel,TraceType tracetype,string filename,string functionname,string classname){
			bool result=WriteLog(message,tracelevel,tracetype,filename,functionname,classname);
			ErrorLog.Write(message,tracelevel,tracetype,filename,functionname,classname);
			return result;
		}

		public static bool WriteException(Exception ex,bool showdialog){
			return WriteException("",ex,showdialog);
		}

		/// <summary>
		/// Escribe la excepción en la traza y, si showdialog, la muestra en ExceptionForm.
		/// </summary>
		public static bool WriteException(string message,Exception ex,bool showdialog){
			bool result=Log.WriteException(message,ex,TraceLevel.Exception,TraceType.Exception);
			if (showdialog)
				ExceptionForm.Show(ex);
			return result;
		}

		/// <summary>
		/// Cierra los ficheros de traza; la siguiente escritura los abre de nuevo.
		/// </summary>
		public static void Close(){
			lock(sync){
				if (tracer!=null)
					tracer.Close();
				if (errortracer!=null)
					errortracer.Close();
				tracer=null;
				errortracer=null;
			}
		}
	}
}
