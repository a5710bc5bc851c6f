/*
 * Trace listener that prefixes every written text with the current local date and time and a
 * space, then passes it on to TextWriterTraceListener. The object overloads forward through
 * ToString to the string overloads, so both paths get the prefix exactly once.
 */
using System;
using System.Diagnostics;

namespace fenvavik.utils
{
	public class TextLoggerListener : System.Diagnostics.TextWriterTraceListener
	{
		private const string format = "{0} {1}";

		/// <summary>
		/// Creates the base listener with no writer attached.
		/// </summary>
		public TextLoggerListener()
		{
		}

		public TextLoggerListener(string filename,string name) : base(filename, name)
		{
		}

		#region Miembros de TraceListener

		public override void Write(object o)
		{
			Write(o.ToString());
		}

		public override void Write(string message)
		{
			string data = String.Format(format, DateTime.Now.ToString(),message.ToString());
			base.Write (data);
		}

        public override void WriteLine(object o)
        {
            WriteLine(o.ToString());
        }

		public override void WriteLine(string message)
		{
			string data = String.Format(format, DateTime.Now.ToString(),message.ToString());
			base.WriteLine (data);
		}

		#endregion
	}
}
