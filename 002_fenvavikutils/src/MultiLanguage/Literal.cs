using System;
using System.Collections;

namespace fenvavik.utils.MultiLanguage
{
	/// <summary>
	/// One translatable ID together with its translations in every language.
	/// </summary>
	public class Literal
	{	
		#region "Atributos"

		// Member Variables
		private string id;
		private ArrayList equivalencias;

		#endregion

		#region "Properties"

		/// <summary>
		/// ID del literal
		/// </summary>
		public string ID
		{
			get{ return this.id; }
			set{ this.id = value; }
		}

		/// <summary>
		/// Equivalencias del literal
		/// </summary>
		public ArrayList Equivalencias
		{
			get{ return this.equivalencias; }
			// The setter copies the elements of the given list into the list this object already
			// owns. Later changes to the caller's list are therefore not reflected, and a null
			// value throws.
			set
			{
				equivalencias.Clear();
				foreach(Object o in value)
				{
					equivalencias.Add(o);
				}
			}
		}

		#endregion
	
		/// <summary>
		/// Constructor de la clase.
		/// </summary>
		public Literal()		
		{
			this.equivalencias = new ArrayList();
		}
	
	}//fin clase literal
}
