namespace fenvavik.utils.IOF
{
	/// <summary>
	/// Enumerates Fenvavik products including applications and engines.
	/// </summary>
	public enum FenvavikSoftwareID
	{
		/// <summary>
		/// Represents ImageDesk
		/// </summary>
		ImageDesk = 1,
		/// <summary>
		/// Represents ImageCounter
		/// </summary>
		ImageCounter,
		/// <summary>
		/// Represents ImageWeb
		/// </summary>
		ImageWeb,
	}	
}
