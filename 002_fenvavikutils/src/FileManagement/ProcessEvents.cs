/*
 * Declares callback shapes for file copy, move, delete and scan work. Copy, move and delete each
 * get start, log, progress and end signatures, and their progress handlers take an int percent.
 * Scan handlers take counts of files or folders, or a percent.
 */
namespace fenvavik.utils.FileManagement
{
	/// <summary>
	/// This is the only delegate here that returns a value: a bool for a source and destination
	/// pair. OnCancelEvent carries the percent reached along with that same pair.
	/// </summary>
	public delegate bool AskOverwriteEvent(string src, string dest);
	public delegate void OnCancelEvent(string src, string dest, int percent);
	public delegate void OnCopyEndEvent( string source, string destiny );
	public delegate void OnCopyLogEvent( string origin, string destiny );
	public delegate void OnCopyProgressEvent( int percent );
	public delegate void OnCopyStartEvent( string source, string destiny );
	public delegate void OnDeleteEndEvent( string source );
	public delegate void OnDeleteLogEvent( string origin );
	public delegate void OnDeleteProgressEvent( int percent );
	public delegate void OnDeleteStartEvent( string source );
	public delegate void OnMoveEndEvent( string source, string destiny );
	public delegate void OnMoveLogEvent( string origin, string destiny );
	public delegate void OnMoveProgressEvent( int percent );
	public delegate void OnMoveStartEvent( string source, string destiny );
	public delegate void OnScanFilesEvent(int files);
	public delegate void OnScanFoldersEvent(int folders);
	public delegate void OnScanProgressEvent(int percent);
}
