namespace fenvavik.utils.IOF
{
	/// <summary>
	/// Defines the Fenvavik binary serialized format
	/// </summary>
	public enum SerializedFormatType
	{
		/// <summary>
		/// The binary format
		/// </summary>
		Binary,
		/// <summary>
		/// The XML document format
		/// </summary>
		Document
	}
}
