using System;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

namespace fenvavik.utils.MultiLanguage
{
	/// <summary>
	/// Looks up texts through a ResourceManager for one fixed culture chosen at construction.
	/// </summary>
	public class Translator
	{
		#region "Atributos"

		//Member Variables
		/// <summary>
		/// Component Object CultureInfo
		/// </summary>
		private CultureInfo MyCultureInfo;
		/// <summary>
		/// Rosource Manager. It is used to set the language.
		/// </summary>
		private ResourceManager rm;
		#endregion


		/// <summary>
		/// Constructor  de la clase.
		/// </summary>
		/// <param name="vsAbbreviatureLanguage">Abreviatura del lenguaje.</param>
		/// <param name="vsResourcePath">Ruta de los literales.</param>
		/// <param name="vaMyResource">Recursos del proyecto.</param>
		public Translator(string vsAbbreviatureLanguage, string vsResourcePath, Assembly vaMyResource)
		{
			// Builds a specific culture from the abbreviation; "es" yields a regional culture such
			// as es-ES. An unknown name throws from the constructor.
			this.MyCultureInfo = CultureInfo.CreateSpecificCulture(vsAbbreviatureLanguage);
			this.rm = new ResourceManager(vsResourcePath,vaMyResource);
		}

		/// <summary>
		/// Constructor de la clase
		/// </summary>
		/// <param name="culture">Objeto CultureInfo</param>
		/// <param name="vsResourcePath">Ruta de los literales.</param>
		/// <param name="vaMyResource">Recursos del proyecto.</param>
		public Translator(System.Globalization.CultureInfo culture, string vsResourcePath, Assembly vaMyResource)
		{
			this.MyCultureInfo = culture;
			this.rm = new ResourceManager(vsResourcePath,vaMyResource);
		}


		/// <summary>
		/// Constructor de la clase
		/// </summary>
		/// <param name="vsResourcePath">Ruta de los literales.</param>
		/// <param name="vaMyResource">Recursos del proyecto.</param>
		public Translator(string vsResourcePath, Assembly vaMyResource)
			:this(System.Globalization.CultureInfo.InstalledUICulture, vsResourcePath, vaMyResource)
		{
		}


		/// <summary>
		/// Función que obtiene el literal en el lenguaje seteado.
		/// </summary>
		/// <param name="vsVariable">Nombre de la variable en el resource.</param>
		/// <returns>Nombre de la variable en el lenguaje seteado.</returns>
		public string getLanguage(string vsVariable)
		{
			try
			{
				// GetString falls back through parent cultures to the neutral resources. It
				// returns null when the key exists in none of them.
				return this.rm.GetString(vsVariable, MyCultureInfo);
			}
			catch (Exception)
			{
				// Any lookup failure, such as missing resources, returns the text "undefined"
				// instead of throwing.
				return "undefined";
			}
		}

		public string getLanguage(string vsVariable, params object[] vsParams)
		{
			try
			{
				string lang = this.rm.GetString(vsVariable, MyCultureInfo);
				// Fills {0}, {1}… in the text from the parameters. A missing key or a bad format
				// string also ends up as "undefined".
				return string.Format(lang,vsParams);
			}
			catch
			{
				return "undefined";
			}
		}
	}//Fin de la clase Translator
}
