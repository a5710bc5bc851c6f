using System;
using fenvavik.utils.IOF;

namespace fenvavik.utils
{
	/// <summary>
	/// Carga y guarda objetos de configuración en ficheros XML a través de ObjectXMLSerializer.
	/// </summary>
	public class ConfigManager
	{
		/// <summary>
		/// Devuelve el objeto del tipo indicado leído del fichero XML.
		/// </summary>
		public static object Load(string path, Type type)
		{
			return new ObjectXMLSerializer().Load(Activator.CreateInstance(type), path);
		}

		/// <summary>
		/// Guarda el objeto en el fichero XML indicado.
		/// </summary>
		public static bool Save(string path, object config)
		{
			return new ObjectXMLSerializer().Save(config, path);
		}
	}
}
