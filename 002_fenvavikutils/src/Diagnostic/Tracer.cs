/*
 * Writes trace entries to a log file and to the System.Diagnostics Trace listeners, dropping
 * entries more verbose than a maximum TraceLevel. The full constructor creates the folder and
 * opens a FileStreamWithBackup in append mode with shared read/write access. It layers a
 * StreamWriter over that stream, either directly in UTF-16 or through a DES CryptoStream. Write
 * and WriteException run under one lock: they record the entry's details in the current* fields,
 * build it with the tab-separated (Excel) or labelled text formatter chosen at construction, and
 * output it only if the level passes. Close flushes and drops the writers, and the properties
 * expose the last entry.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics;

namespace fenvavik.utils.Diagnostic
{
	/// <summary>
	/// Description résumée de Tracer.
	/// </summary>
	[Serializable]
	public sealed class Tracer : IDisposable {
		#region Traza en fichero log

		/// <summary>
		/// Printed after each text-format entry to divide entries from one another; the Excel
		/// formats do not use it.
		/// </summary>
		private const string SEPARATOR = "__________________________________________________________________________________________________";

		/// <summary>
		/// Non-null only when the tracer was built with encrypt set; Close needs it to finish the
		/// encrypted file.
		/// </summary>
		private System.Security.Cryptography.CryptoStream cryptostream;
		private string currentTraceText;
		private string currentFormatedText;
		private bool currentWritedToFile;

		/// <summary>
		/// Source line and column of the last entry; Write sets both to -1, while WriteException
		/// takes them from the exception.
		/// </summary>
		private int currentFileColumnNumber;
		private int currentFileLineNumber;
		private DateTime currentTime;
		private string currentClassName;
		private string currentFunctionName;
		private string currentFileName;
		private string currentFilePath;
		private TraceType currentTraceType;
		private TraceLevel currentTraceLevel;

		/// <summary>
		/// These defaults matter only for the parameterless constructor, which also leaves
		/// filestream and streamwriter null, so its entries reach only the Trace listeners.
		/// </summary>
		private string directorypath="";
		private string folder="";
		private string filename="";
		private int maxsize=5000000;
		private int maxfiles= 10;
		private TraceLevel maxlevel=TraceLevel.Verbose;
		private TraceFormat formattype=TraceFormat.Excel;
		private  FileStreamWithBackup filestream=null;
		private StreamWriter streamwriter=null;
		/// <summary>
		/// Guards the current* fields and the writer, so each entry's state, formatting and file
		/// write stay together when several threads trace at once.
		/// </summary>
		private object sync=new object();


		public Tracer()	{
		}
		/// <param name="directorypath">Ruta del fichero de trazas. Si no existe se crea</param>
		/// <param name="folder">Carpeta del fichero de trazas. Si no existe se crea</param>
		/// <param name="filename">Fichero de trazas</param>
		public Tracer(string directorypath,string folder,string filename):this(directorypath,folder,filename,10000000, 10, TraceLevel.Verbose,TraceFormat.Excel,false){
		}

		public Tracer(string directorypath):this(directorypath,"Trazas","traza.log",10000000, 10, TraceLevel.Verbose,TraceFormat.Excel,false){
		}
		/// <param name="directorypath">Ruta del fichero de trazas. Si no existe se crea</param>
		/// <param name="folder">Carpeta del fichero de trazas. Si no existe se crea</param>
		/// <param name="filename">Fichero de trazas</param>
		/// <param name="maxsize">Tamaño máximo del fichero</param>
		/// <param name="maxfiles">Máximo número de ficheros de backup</param>
		/// <param name="maxlevel">Nivel máximo de traza permitido</param>
		/// <param name="formattype">Formato de las trazas</param>
		/// <param name="encrypt">Cifrar el fichero de trazas</param>
		public Tracer(string directorypath,string folder,string filename,int maxsize,int maxfiles,TraceLevel maxlevel,TraceFormat formattype,bool encrypt){
			this.directorypath=directorypath;
			this.folder=folder;
			this.filename=filename;
			this.maxsize=maxsize;
			this.maxfiles=maxfiles;
			this.maxlevel=maxlevel;
			this.formattype= formattype;

			// CreateDirectory also creates any missing parent folders.
			string pathfolder= Path.Combine(directorypath,folder);
			if (!Directory.Exists(pathfolder))
				Directory.CreateDirectory(pathfolder);
			this.currentFilePath =Path.Combine(pathfolder, filename);

			// Append mode keeps earlier entries, and FileShare.ReadWrite lets other processes open
			// the log while this tracer holds it.
			filestream =new FileStreamWithBackup(this.currentFilePath,maxsize,maxfiles,System.IO.FileMode.Append,System.IO.FileShare.ReadWrite);

			if (encrypt)
			{
				DES des = new DESCryptoServiceProvider();
				des.Key = System.Text.Encoding.ASCII.GetBytes("CHANGEME");
				des.IV =  System.Text.Encoding.ASCII.GetBytes("CHANGEME");
                 				
				// CryptoStream writes only whole 8-byte DES blocks, so the tail of the last entry
				// stays buffered until Close calls FlushFinalBlock. The encrypted file is complete
				// only after Close, and this writer uses StreamWriter's default UTF-8 encoding.
				cryptostream=new CryptoStream(filestream,des.CreateEncryptor(),CryptoStreamMode.Write);
				streamwriter=new StreamWriter(cryptostream);
				streamwriter.AutoFlush=true;
			}else
			{                
				// The plain log is written in UTF-16 (Encoding.Unicode), and its byte order mark
				// is handed to the file stream through Preamble.
				streamwriter=new StreamWriter(filestream,System.Text.Encoding.Unicode);
				filestream.Preamble=System.Text.Encoding.Unicode.GetPreamble();
				streamwriter.AutoFlush=true;
			}

		}
		public TraceLevel MaxLevel{
			get{
				return maxlevel;
			}
			set{
				this.maxlevel=value;
			}
		}
		/// <summary>
		/// This property and those below hold the values of the most recent Write or WriteException
		/// call, and the next call overwrites them.
		/// </summary>
		public string TraceText{
			get{
				return this.currentTraceText;
			}
			set{
				this.currentTraceText=value;
			}
		}
		public string FormatedText{
			get{
				return this.currentFormatedText;
			}
			set{
				this.currentFormatedText=value;
			}
		}

		public TraceLevel TraceLevel{
			get{
				return this.currentTraceLevel;
			}
			set{
				this.currentTraceLevel=value;
			}
		}
		public TraceType TraceType{
			get{
				return this.currentTraceType;
			}
			set{
				this.currentTraceType=value;
			}
		}
		public string FileName{
			get{
				return this.currentFileName;
			}
			set{
				this.currentFileName=value;
			}
		}
		/// <summary>
		/// Setting this changes only the reported value; the open stream keeps writing to the file
		/// chosen in the constructor.
		/// </summary>
		public string FilePath{
			get{
				return this.currentFilePath;
			}
			set{
				this.currentFilePath=value;
			}
		}
		public string FunctionName{
			get{
				return this.currentFunctionName;
			}
			set{
				this.currentFunctionName=value;
			}
		}
		public string ClassName{
			get{
				return this.currentClassName;
			}
			set{
				this.currentClassName=value;
			}
		}
		public DateTime Time{
			get{
				return this.currentTime;
			}
			set{
				this.currentTime=value;
			}
		}

		public int FileLineNumber{
			get{
				return this.currentFileLineNumber;
			}
			set{
				this.currentFileLineNumber=value;
			}
		}
		public int FileColumnNumber{
			get{
				return this.currentFileColumnNumber;
			}
			set{
				this.currentFileColumnNumber=value;
			}
		}
		/// <summary>
		/// True when the last entry passed the MaxLevel check, whether or not a file writer is
		/// open.
		/// </summary>
		public bool WritedToFile{
			get {
				return currentWritedToFile;
			}
			set{
				currentWritedToFile=value;
			}
		}

		public bool Write(string message){
			return Write(message,TraceLevel.Verbose,TraceType.Normal,"","","");

		}
		public bool Write(string message,TraceLevel tracelevel){
			return Write(message,tracelevel,TraceType.Normal,"","","");

		}

		public bool Write(string message,TraceLevel tracelevel,TraceType tracetype){
			return Write(message,tracelevel,tracetype,"","","");
		}

		public bool Write(string message,TraceLevel tracelevel,TraceType tracetype,string filename,string functionname,string classname){
			lock(sync){
				// TraceLevel counts up from Error (1) to Verbose (4), so an entry passes when it
				// is no more verbose than maxlevel. For example, with maxlevel Warning (2), Error
				// (1) and Warning pass and Info (3) is dropped.
				bool result= ( tracelevel<=this.maxlevel);
				// The fields are filled and the text formatted even for dropped entries, so the
				// properties always describe the last call.
				this.currentTraceText=message;
				this.currentTime=System.DateTime.Now;
				this.currentTraceLevel=tracelevel;
				this.currentTraceType=tracetype;
				this.currentFileName=filename;
				this.currentFunctionName=functionname;
				this.currentClassName=classname;
				this.currentFileLineNumber=-1;
				this.currentFileColumnNumber=-1;

				this.currentFormatedText=FormatTrace(message);
				this.currentWritedToFile=result;
				if (result){
					WriteToFile(this.currentFormatedText);
					// Also sends the line to every Trace listener; result is already true at this
					// point.
					Trace.WriteLineIf(result,this.currentFormatedText);
				}
				return result;
			}

		}

		public bool WriteException(string appmessage,System.Exception ex,TraceLevel tracelevel,TraceType tracetype){
			lock(sync){
				bool result= ( tracelevel<=this.maxlevel);
				this.currentTraceText=appmessage +" "+ExceptionParser.Message(ex);
				this.currentTraceLevel=tracelevel;
				this.currentTraceType=tracetype;
				this.currentFileName=ExceptionParser.ExeName(ex);
				this.currentFunctionName=ExceptionParser.Method(ex);
				this.currentClassName=ExceptionParser.Class(ex);
				this.currentTime=System.DateTime.Now;
				this.currentFileLineNumber=ExceptionParser.FileLineNumber(ex);
				this.currentFileColumnNumber=ExceptionParser.FileColumnNumber(ex);
				// Formatting must come after the fields are set, because the formatters read
				// level, type, file, method, class and position from them.
				this.currentFormatedText=FormatException(appmessage,ex);
				this.currentWritedToFile=result;
				if (result){
					WriteToFile(this.currentFormatedText);
					Trace.WriteLineIf(result,this.currentFormatedText);
				}
				return result;
			}
		}

		/// <summary>
		/// Libera los recursos del tracer
		/// </summary>
		public void Close(){
			// After Close both writers are null, so later Write calls still format and return the
			// level check but write nothing to the file.
			lock(sync){
				if(cryptostream!=null){
					// FlushFinalBlock pads and writes the last partial DES block; without it the
					// end of the encrypted log would not reach the file.
					this.cryptostream.FlushFinalBlock();
					this.cryptostream.Close();
					this.cryptostream=null;
				}
				if (streamwriter!=null){
					this.streamwriter.Flush();
					this.streamwriter.Close();
					this.streamwriter=null;
				}
			}
		}

		/// <summary>
		/// Called only under the lock from Write and WriteException; with AutoFlush set, each
		/// message is pushed to the stream as soon as it is written.
		/// </summary>
		private void WriteToFile(string message){
			if (this.cryptostream!=null){
				this.cryptostream.Flush();
			}

			if (this.streamwriter!=null){
				this.streamwriter.Write(message);
				this.streamwriter.Flush();
			}

		}

		/// <summary>
		/// Excel picks the tab-separated row, and any other TraceFormat falls back to the labelled
		/// text block.
		/// </summary>
		private string FormatException(string appmessage,System.Exception ex){
			switch(formattype){
				case TraceFormat.Excel:
					return FormatExceptionExcel(appmessage,ex);
				default:
					return FormatExceptionText(appmessage,ex);
			}
		}

		private string FormatExceptionText(string appmessage,System.Exception ex){
			string result;
			const string format="Fecha: {0} Hora: {1} {2} {3}\r\nFichero[{4},{5}]: {6} Función: {7} Clase: {8} \r\nNivel: {9} Tipo: {10}\r\n{11}\r\n{12}\r\n\r\n";
			result=string.Format(format,
				this.currentTime.ToString("dd/MM/yyyy"),
				this.currentTime.ToString("HH:mm:ss:ff"),
				appmessage,
				ExceptionParser.Message(ex),this.currentFileLineNumber,this.currentFileColumnNumber,this.currentFileName,this.currentFunctionName,this.currentClassName,
				this.currentTraceLevel.ToString(),this.currentTraceType.ToString(),
				ExceptionParser.StackTrace(ex),SEPARATOR);
			return result;
		}

		private string FormatExceptionExcel(string appmessage,System.Exception ex){

			// Takes a fresh timestamp instead of currentTime, so the logged time can differ
			// slightly from the Time property.
			DateTime time=System.DateTime.Now;
			// One row of ten tab-separated columns: date, time, message, exception message, file
			// with [line,column], function, class, level, type and stack trace.
			const string format="{0}\t{1}\t{2}\t{3}\t{4}[{5},{6}]\t{7}\t{8}\t{9}\t{10}\t{11}\r\n";
			string result= string.Format( format,
				time.ToString("dd/MM/yyyy"),
				time.ToString("HH:mm:ss:ff"),
				appmessage,
				ExceptionParser.Message(ex),
				this.currentFileName,
				this.currentFileLineNumber,this.currentFileColumnNumber,
				this.currentFunctionName,this.currentClassName,
				this.currentTraceLevel.ToString(),this.currentTraceType.ToString(),
				ExceptionParser.StackTrace(ex));
			return result;
		}

		private string FormatTrace(string message){
			switch(this.formattype){
				case TraceFormat.Excel:
					return FormatExcel(message);

				default:
					return FormatText(message);
			}
		}

		private string FormatExcel(string message){
			string result;
			const string format="{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\r\n";
			// The date format string contains a tab, so date and time land in separate columns,
			// giving eight in all: date, time, message, level, type, file, function and class.
			result= string.Format(format,this.currentTime.ToString("dd/MM/yyyy\tHH:mm:ss:ff"),message,this.currentTraceLevel.ToString(),this.currentTraceType.ToString(),this.currentFileName,this.currentFunctionName,this.currentClassName);
			return result;
		}

		private string FormatText(string message){
			string result;
			// A labelled multi-line block per entry that ends with SEPARATOR and a blank line.
			const string format="Fecha: {0} Hora: {1}\r\nFichero: {2} Función: {3} Clase: {4}\r\nNivel: {5} Tipo: {6}\r\n{7}\r\n{8}\r\n\r\n";
			result=string.Format(format,
				this.currentTime.ToString("dd/MM/yyyy"),
				this.currentTime.ToString("HH:mm:ss:ff"),
				this.currentFileName,
				this.currentFunctionName,
				this.currentClassName,
				this.currentTraceLevel.ToString(),
                this.currentTraceType.ToString(),
				message,SEPARATOR);
			return result;
		}
		#endregion

		#region IDisposable Miembros

        /// <summary>
        /// Explicit implementation, reachable through an IDisposable reference or a using block; it
        /// only calls Close.
        /// </summary>
        void IDisposable.Dispose()
        {
			this.Close();
        }

		#endregion
	}
}
