using System;

namespace fenvavik.utils.Diagnostic {

	/// <summary>
	/// Argumentos de los eventos de traza (IxTraceAddedEventHandler, IxTraceEventHandler).
	/// </summary>
	public class IxTraceEventArgs : EventArgs {
	}
}
