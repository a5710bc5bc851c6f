/// <summary>
/// Interfaz que define algunos elementos de comportamiento de los datos de contacto personal.
/// Generalmente es de utilidad como interfaz con el que dotar de funcionalidad a
/// los datos de contacto personal genéricos utilizados por las aplicaciones de Fenvavik.
/// </summary>
namespace fenvavik.utils.IOF
{
	/// <summary>
	/// Only three contact fields; implementers may add more.
	/// </summary>
	public interface IPersonalContactData	
	{
		string FirstName   { get; set; }
		string LastName    { get; set; }
		string MobileNumber { get; set; }
	}
}
