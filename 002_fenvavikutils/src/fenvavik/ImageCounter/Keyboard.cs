namespace fenvavik.ImageCounter
{
	/// <summary>
	/// Holds the per-language keyboard settings as a public array, which is null until it is
	/// assigned.
	/// </summary>
	public class Keyboard
	{
		public Lang[] KeyboardBehaviour = null;
		
		/// <summary>
		/// Constructor of the class
		/// </summary>
		public Keyboard()
		{
		}
	}

	/// <summary>
	/// Per-language input settings. Path, Activated, LangCode and LangDescription have no defaults
	/// in this class, so they start out as null or false.
	/// </summary>
	public class Lang
	{
		/// <summary>
		/// Language code
		/// </summary>
		public string LangCode;
		
		/// <summary>
		/// Language description
		/// </summary>
		public string LangDescription;

		/// <summary>
		/// Where to find info about the lenguaje
		/// </summary>
		public string Path;

		/// <summary>
		/// If we will use this languaje or not.
		/// </summary>
		public bool Activated;

		/// <summary>
		/// True if you must activate IME for that language.
		/// </summary>
		public bool ActivateIME = false;

		/// <summary>
		/// True if you don't allow to invoke Super-IME
		/// </summary>
		public bool ActivateFreeText = false;
	
		/// <summary>
		/// Escritura de izda a derecha(true) o de derecha a izda.
		/// </summary>
		public bool LeftWriting = false;

		/// <summary>
		/// Escritura de arriba abajo(true) o de abajo arriba.
		/// </summary>
		public bool VerticalWriting = false;

		public Lang()
		{
		}

	}
}
