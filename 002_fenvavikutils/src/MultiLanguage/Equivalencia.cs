namespace fenvavik.utils.MultiLanguage
{
	/// <summary>
	/// One translation of a literal: a language code paired with its text.
	/// </summary>
	public class Equivalencia
	{
		#region "Atributos"

		//Member variables
		private string langCode;
		private string valor;

		#endregion

		#region "Propiedades"

		public string LangCode
		{
			get{return langCode;}
			set{langCode = value;}
		}

		public string Valor
		{
			get{return valor;}
			set{valor = value;}
		}

		#endregion

		#region "Constructores"

		/// <summary>
		/// Parameterless constructor; both values stay null until they are set.
		/// </summary>
		public Equivalencia(){}

		/// <summary>
		/// Constructor de la clase, cargando los valores lenguaje y valor
		/// </summary>
		/// <param name="sLangCode">Literal del lenguaje</param>
		/// <param name="sValor">Valor de la equivalencia</param>
		public Equivalencia(string sLangCode, string sValor)
		{
			langCode = sLangCode;
			valor = sValor;
		}

		#endregion
	}
}
