/*
 * Writes timestamped messages at four levels to a log file and, when a RichTextBox is assigned,
 * also to that box. The constructor reads the active levels from an XML config through LogConfig
 * and opens the file for appending. Each public method takes the static lock and then writes to
 * the file and, if enabled, to the box. Messages at an inactive level are dropped in both places.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace fenvavik.utils {
	public class Logger {
		/// <summary>
		/// Static and shared by all instances; each constructor assigns a new object to it.
		/// </summary>
		private static object sync;
		private readonly int levels = 4;
		/// <summary>
		/// Index 0 is Info, 1 Debug, 2 Trace and 3 Trace2.
		/// </summary>
		private bool[] debugLevels;
		private bool logToBox = false;
		private String pathToLog;
		private TextWriter writer;
		private RichTextBox box;

		public RichTextBox Box {
			// A null value turns box output off; any other value turns it on.
			set{
				box = value;
				if (box != null) {
					logToBox = true;
				}
				else {
					logToBox = false;
				}
				
			}
			get {
				return box;
			}
		}
		
		
		public Logger(string logConfigXml, string pathToLog) {
			debugLevels = new bool[levels];
			
			for(int i = 0; i < debugLevels.Length; i++) {
				debugLevels[i] = false;
			}
			
			this.pathToLog = pathToLog;
			
			LogConfig conf = new LogConfig();
			conf.LoadConfig(logConfigXml);
			
			// Matching is case-sensitive. Unknown names are ignored, and an empty or unreadable
			// config leaves every level off.
			foreach (string l in conf.DebugLevels) {
				switch(l) {
					case "Info":
						debugLevels[0] = true;
						break;
					case "Debug":
						debugLevels[1] = true;
						break;
					case "Trace":
						debugLevels[2] = true;
						break;
					case "Trace2":
						debugLevels[3] = true;
						break;
				}
			}

			string strDir = Path.GetDirectoryName(pathToLog);
			
			// A bare file name has an empty directory part, so no directory is created for it.
			if (strDir != null && strDir.Length > 0 && ! Directory.Exists(strDir)) {
				Directory.CreateDirectory(strDir);
			}
			
			// An existing log is appended to and never truncated.
			if (File.Exists(pathToLog)) {
				writer = File.AppendText(pathToLog);
			}
			else {
				writer = File.CreateText(pathToLog);
			}
			
			Logger.sync = new object();
		}
		
		private void LogToBox(String message, String exception, String stack, int dbgLvl) {
			if (debugLevels[dbgLvl]) {
				// Info is shown in black, Debug in firebrick, and both Trace levels in dark olive
				// green.
				if (dbgLvl == 0) box.SelectionColor = Color.Black;
				else if (dbgLvl == 1) box.SelectionColor = Color.Firebrick;
				else if (dbgLvl == 2 || dbgLvl == 3) box.SelectionColor = Color.DarkOliveGreen;
				else  box.SelectionColor = Color.Black;
				
				String m = System.DateTime.Now.ToString("[dd/MM/yyyy HH:mm:ss] -> ") +
					message + "\n";
				AppendTextToBox(m);
				m = exception + "\n";
				AppendTextToBox(m);
				m = stack + "\n";
				AppendTextToBox(m);
			}
		}
		
		private void LogToBox(String message, int dbgLvl) {
			if (debugLevels[dbgLvl]) {
				if (dbgLvl == 0) box.SelectionColor = Color.Black;
				else if (dbgLvl == 1) box.SelectionColor = Color.Firebrick;
				else if (dbgLvl == 2 || dbgLvl == 3) box.SelectionColor = Color.DarkOliveGreen;
				else  box.SelectionColor = Color.Black;
				
				AppendTextToBox(System.DateTime.Now.ToString("[dd/MM/yyyy HH:mm:ss] -> ") +
					message + "\n");
			}
		}
		
		private void AppendTextToBox(String text) {
			// When the new text would push the box past MaxLength, the whole box is cleared first
			// rather than trimmed.
			if ((box.TextLength + text.Length) > box.MaxLength) {
				box.Clear();
			}

			box.AppendText(text);
		}
		
		private void Log(String message, String exception, String stack, int dbgLvl) {
			String m;
			// Locks the writer in addition to the static lock the callers hold. Each entry is
			// flushed, so the file holds it immediately.
			lock (this.writer) {
				if (debugLevels[dbgLvl]) {
					m = System.DateTime.Now.ToString("[dd/MM/yyyy HH:mm:ss] -> ") +
						message;
					writer.WriteLine(m);
					m = exception;
					writer.WriteLine(m);
					m = stack;
					writer.WriteLine(m);
					writer.Flush();
				}
			}
		}
		
		private void Log(String message, int dbgLvl) {
			lock (this.writer) {
				if (debugLevels[dbgLvl]) {
					String m = System.DateTime.Now.ToString("[dd/MM/yyyy HH:mm:ss] -> ") +
					message;
					writer.WriteLine(m);
					writer.Flush();
				}
			}
		}
			
		/// <summary>
		/// The outer exception logs its message and stack trace. Each inner exception in the chain
		/// then logs only its message, all at the Debug level.
		/// </summary>
		public void Debug(String message, Exception e) {
			lock (sync) {
				Log(message, e.Message, e.StackTrace, 1);
				if (logToBox)
					LogToBox(message, e.Message, e.StackTrace, 1);
				Exception inner = e.InnerException;
				while (inner != null) {
					Log(inner.Message, 1);
					if (logToBox)
						LogToBox(inner.Message, 1);
					inner = inner.InnerException;
				}
			}
		}
		
		public void Debug(String message) {
			lock (sync) {
				Log(message, 1);
				if (logToBox)
					LogToBox(message, 1);
			}
		}
		
		public void Info(String message) {
			lock (sync) {
				Log(message, 0);
				if (logToBox)
					LogToBox(message, 0);
			}
		}
		
		public void Trace(String message) {
			lock (sync) {
				Log(message, 2);
				if (logToBox)
					LogToBox(message, 2);
			}
		}
		
		public void Trace2(String message) {
			lock (sync) {
				Log(message, 3);
				if (logToBox)
					LogToBox(message, 3);
			}
		}
	}
}
