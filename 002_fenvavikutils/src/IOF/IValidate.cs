/// <summary>
/// Interface representing basic validation methods
/// </summary>
namespace fenvavik.utils.IOF
{
	/// <summary>
	/// Both methods return void, so failures must be reported some other way, such as by throwing.
	/// </summary>
	public interface IValidate	
	{
		/// <summary>
		/// Validate
		/// </summary>
		void Validate();
		/// <summary>
		/// ValidateAll
		/// </summary>
		void ValidateAll();
	}
}
