/// <summary>
/// Interfaz que define algunos elementos de comportamiento de un formato de papel.
/// Generalmente es de utilidad como interfaz con el que dotar de funcionalidad a
/// los formatos de papel genéricos utilizados por las aplicaciones de Fenvavik.
/// </summary>
namespace fenvavik.utils.IOF
{
	/// <summary>
	/// Number and PrintsRequested are uint, so they cannot be negative.
	/// </summary>
	public interface IPaperFormat	
	{
		uint Number { get; set; }
		string BackPrintText { get; set; }
		uint PrintsRequested { get; set; }
	}
}
