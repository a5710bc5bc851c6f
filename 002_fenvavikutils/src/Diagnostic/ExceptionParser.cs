/*
 * Each public method takes the exception alone and works out its origin again from scratch. Frame
 * builds a stack trace with file information, Site prefers the method of the innermost frame, and
 * Module walks from that method to its assembly. Every text result falls back to an empty string
 * when a step yields null.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace fenvavik.utils.Diagnostic
{
	/// <summary>
	/// Extrae de una excepción los datos que muestran la traza y ExceptionForm. Los datos del punto
	/// de origen salen del primer marco de la pila; la línea y la columna valen -1 si no se conocen.
	/// </summary>
	public sealed class ExceptionParser {

		private ExceptionParser(){
		}

		private static StackFrame Frame(Exception ex){
			// true asks for file names and line numbers. Frame 0 is the frame where the exception
			// was thrown; an exception that was never thrown has no frames and gives null.
			StackTrace trace=new StackTrace(ex,true);
			return trace.FrameCount>0 ? trace.GetFrame(0) : null;
		}

		private static MethodBase Site(Exception ex){
			StackFrame frame=Frame(ex);
			if (frame!=null && frame.GetMethod()!=null)
				return frame.GetMethod();
			// Used when no frame is available; TargetSite can itself be null, which every caller
			// checks.
			return ex.TargetSite;
		}

		private static Assembly Module(Exception ex){
			MethodBase site=Site(ex);
			return site!=null ? site.Module.Assembly : null;
		}

		public static string Message(Exception ex){
			return ex.Message;
		}

		public static string StackTrace(Exception ex){
			return ex.StackTrace!=null ? ex.StackTrace : "";
		}

		public static string Method(Exception ex){
			MethodBase site=Site(ex);
			return site!=null ? site.Name : "";
		}

		public static string Class(Exception ex){
			MethodBase site=Site(ex);
			return site!=null && site.DeclaringType!=null ? site.DeclaringType.Name : "";
		}

		public static string Namespace(Exception ex){
			MethodBase site=Site(ex);
			return site!=null && site.DeclaringType!=null ? site.DeclaringType.Namespace : "";
		}

		public static string ExeName(Exception ex){
			Assembly assembly=Module(ex);
			return assembly!=null ? assembly.GetName().Name : "";
		}

		public static string ExePath(Exception ex){
			Assembly assembly=Module(ex);
			return assembly!=null ? assembly.Location : "";
		}

		public static string ExeVersion(Exception ex){
			Assembly assembly=Module(ex);
			return assembly!=null ? assembly.GetName().Version.ToString() : "";
		}

		public static int FileLineNumber(Exception ex){
			StackFrame frame=Frame(ex);
			// GetFileLineNumber gives 0 when symbol information is missing, so 0 is mapped to -1
			// as well.
			return frame!=null && frame.GetFileLineNumber()>0 ? frame.GetFileLineNumber() : -1;
		}

		public static int FileColumnNumber(Exception ex){
			StackFrame frame=Frame(ex);
			return frame!=null && frame.GetFileColumnNumber()>0 ? frame.GetFileColumnNumber() : -1;
		}
	}
}
