/*
 * Two delegate shapes for trace events, each taking a sender and IxTraceEventArgs.
 */
namespace fenvavik.utils.Diagnostic {
  public delegate void IxTraceAddedEventHandler(object sender, IxTraceEventArgs args);

  public delegate void IxTraceEventHandler(object sender, IxTraceEventArgs args);
}
