namespace fenvavik.utils
{
	/// <summary>
	/// Sección de la ayuda que se pide a través de OnHelp.
	/// </summary>
	public class HelpSection
	{
		private string name;

		public HelpSection(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}
	}
}
