/// <summary>
/// Interfaz con los datos de contacto comunes de un punto de venta o de recogida.
/// </summary>
namespace fenvavik.utils.IOF
{
	public interface IContactData
	{
		string ID              { get; set; }
		string Name            { get; set; }
		string Address         { get; set; }
		string PostalCode      { get; set; }
		string City            { get; set; }
		string Province        { get; set; }
		string Country         { get; set; }
		string TelephoneNumber { get; set; }
		string Email           { get; set; }
	}
}
