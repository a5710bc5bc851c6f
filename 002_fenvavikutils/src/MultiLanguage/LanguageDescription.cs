namespace fenvavik.utils.MultiLanguage
{
	/// <summary>
	/// A language code with its display text. The dictionary builder sets both to the same code.
	/// </summary>
	public class LanguageDescription
	{
		#region "Atributos"

		//Member variables
		public string langCode;
		public string langDesc;

		#endregion

		#region "Constructores"
		/// <summary>
		/// Constructor de la clase
		/// </summary>
		public LanguageDescription()
		{
		}

		/// <summary>
		/// Constructor de la clase
		/// </summary>
		/// <param name="lc">Lenguage Code (Number for computers)</param>
		/// <param name="ld">Lenguage description</param>
		public LanguageDescription(string lc, string ld)
		{
			langCode = lc;
			langDesc = ld;
		}

		/// <summary>
		/// Lists and combo boxes that display this object show the description, not the code.
		/// </summary>
		public override string ToString()
		{
			return langDesc;
		}

		#endregion
	}
}
