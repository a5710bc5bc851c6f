using System;
using System.Collections;
using System.Xml;

namespace fenvavik.utils.MultiLanguage
{
    /// <summary>
	/// Clase para gestionar el diccionario de literales para la internacionalización
	/// </summary>
	public class Diccionario
	{
		private string defaultLangCode;
		private string selectedLangCode;
		/// <summary>
		/// Strings holds the texts of the selected language and EngStrings those of "en". Both are
		/// rebuilt from literals with one entry per literal ID, "undefined" where that language has
		/// no text.
		/// </summary>
		private Hashtable Strings;
		private Hashtable EngStrings;
		private ArrayList literals;
		private Hashtable langDesc;


		/// <summary>
		/// Constructor por defecto
		/// </summary>
		public Diccionario()
		{
			literals = new ArrayList();
			Strings = new Hashtable();
			langDesc = new Hashtable();


			EngStrings = new Hashtable();
		}

		/// <summary>
		/// Código por defecto
		/// </summary>
		public string DefaultLangCode
		{
			get{return defaultLangCode;}
			set{defaultLangCode = value;}
		}

		/// <summary>
		/// Código seleccionado en el diccionario
		/// </summary>
		public string SelectedLangCode
		{
			get{return selectedLangCode;}
		}

		/// <summary>
		/// Literales del diccionario
		/// </summary>
		public ArrayList Literals
		{
			get {return literals;}
			set 
			{
				// Items are copied into the existing list, so the list the getter returns keeps
				// its identity.
				literals.Clear();
				foreach (Object o in value)
				{
					literals.Add(o);
				}
			}
		}

		/// <summary>
		/// Lenguajes disponibles
		/// </summary>
		public LanguageDescription[] AvailableLanguages
		{
			get
			{
				LanguageDescription[] desc = new LanguageDescription[langDesc.Count];
				int i = 0;
				foreach(string k in langDesc.Keys)
				{
					desc[i] = new LanguageDescription(k,(string) langDesc[k]);
					i++;
				}
				return desc;
			}

			set 
			{
				if(langDesc != null)
				{
					langDesc = new Hashtable();
				}
				langDesc.Clear();
				// A repeated langCode makes Hashtable.Add throw. The getter returns languages in
				// hashtable order, not the order given here.
				foreach(LanguageDescription desc in value)
				{
					langDesc.Add(desc.langCode,desc.langDesc);
				}
			}
		}

		/// <summary>
		/// Salva el diccionario en xml
		/// </summary>
		/// <param name="output">path del xml</param>
		public void Save(string output)
		{
			// No XML declaration is written. The layout is Diccionario > DefaultLang,
			// LanguageDescriptions > LangDesc[lang], Literal[ID] > Equivalencia[lang], which
			// LoadFromXml reads back.
			XmlTextWriter writer = new XmlTextWriter(output,System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			ParseDiccionario(writer);
			writer.Flush();
			writer.Close();
		}

		/// <summary>
		/// Carga el diccionario desde un archivo xml
		/// </summary>
		/// <param name="file">xml</param>
		public void Load(string file)
		{
			this.literals.Clear();
			this.Strings.Clear();
			this.langDesc.Clear();
			this.EngStrings.Clear();
			XmlDocument doc = new XmlDocument();
			// A null resolver keeps the load from fetching external DTDs or entities.
			doc.XmlResolver = null;
			doc.Load(file);
			LoadFromXml(doc);
			if(Literals.Count > 0)
			{
				// Hashes are built only when literals were read; with none both tables stay empty
				// and SelectedLangCode keeps its old value.
				this.BuildHash(DefaultLangCode);
				this.selectedLangCode = DefaultLangCode;
				this.BuildHashEng();
			}
		}

		/// <summary>
		/// Cambia el idioma de trabajo del diccionario
		/// </summary>
		/// <param name="langCode">código del nuevo idioma de trabajo</param>
		public void SetLang(string langCode)
		{
			// The code is stored even with no literals, in which case Strings is not rebuilt.
			this.selectedLangCode = langCode;
			if(Literals.Count > 0)
			{
				BuildHash(this.selectedLangCode);
			}
		}

		/// <summary>
		/// Devuelve el lietral del código seleccionado
		/// </summary>
		/// <param name="id">identificador</param>
		/// <returns>plabrea o texto</returns>
		public string Literal(string id)
		{
			// Lookup order: selected language, then "en", then the text "undefined".
			if(this.Strings.ContainsKey(id))
			{
				return this.Strings[id].ToString();
			}
			else
			{
				if(EngStrings != null)
				{
					if(EngStrings.ContainsKey(id))
					{
						return EngStrings[id].ToString();
					}
				}
			}
			return "undefined";
		}

		/// <summary>
		/// Indica si existe el literal
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public bool ExisteLiteral(string id)
		{
			return this.Strings.ContainsKey(id);
		}

		/// <summary>
		/// Devuelve el literal del código seleccionado con la cadena parseada según los parámetros facilitados
		/// </summary>
		/// <param name="id">identificador</param>
		/// <param name="parameters">parámetros</param>
		/// <returns>palabra o texto</returns>
		public string Literal(string id,params object[] parameters)
		{
			string s = null;
			if(this.Strings.ContainsKey(id))
			{
				try
				{
					// A format string that does not fit the parameters gives "undefined" instead
					// of throwing.
					s =string.Format(this.Strings[id].ToString(),parameters);
				}
				catch
				{
					s = "undefined";
				}
			}
			else
			{
				if(EngStrings != null)
				{
					if(EngStrings.ContainsKey(id))
					{
						try
						{
							s = string.Format(EngStrings[id].ToString(),parameters);
						}
						catch
						{
							s = "undefined";
						}
					}
					else
					{
						return "undefined";
					}
				}
				else
				{
					return "undefined";
				}
			}
			return s;
		}

		#region XML Diccionario
		private void ParseDiccionario(XmlTextWriter writer)
		{
			writer.WriteStartElement("Diccionario"); //<DICCIONARIO
			writer.WriteStartElement("DefaultLang"); // <DEFAULTLANG>
			writer.WriteString(DefaultLangCode);
			writer.WriteEndElement(); //</DEFAULT

			writer.WriteStartElement("LanguageDescriptions");
			foreach(string k in langDesc.Keys)
			{
				writer.WriteStartElement("LangDesc");
				writer.WriteAttributeString("lang",k);
				writer.WriteString((string) langDesc[k]);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			//Guardo los literales
			foreach(Literal l in Literals)
			{
				writer.WriteStartElement("Literal");
				writer.WriteAttributeString("ID",l.ID);
				//Guardo las equivalencias
				foreach(Equivalencia e in l.Equivalencias)
				{
					writer.WriteStartElement("Equivalencia");
					writer.WriteAttributeString("lang",e.LangCode);
					writer.WriteString(e.Valor);
					writer.WriteEndElement();
				}
				writer.WriteEndElement(); //CIERRO LITERAL
			}
			writer.WriteEndElement(); //CIERRO DICCIONARIO
		}

		private void LoadFromXml(XmlDocument doc)
		{
			try
			{
				this.Literals.Clear();
				XmlNode nodeDiccionario = doc.DocumentElement;
				// Any other root element throws ArgumentException. Unknown children are ignored,
				// and a later DefaultLang replaces an earlier one.
				if(nodeDiccionario.Name == "Diccionario")//ES UN DICCIONARIO
				{
					foreach(XmlNode child in nodeDiccionario.ChildNodes) //recorro los hijos
					{
						switch(child.Name)
						{
							case "DefaultLang": //CODIGO POR DEFECTO
							{
								// A DefaultLang element with no text has no FirstChild and throws
								// here.
								this.DefaultLangCode = child.FirstChild.Value;
								break;
							}
							case "Literal": //UN LITERAL
							{
								this.Literals.Add(ParseLiteral(child));
								break;
							}
							case "LanguageDescriptions": //LAS DESCRIPCIONES DE LOS LENGUAJES
							{
								this.ParseLangDesc(child);
								break;
							}
						}
					}
				}
				else
				{
					throw new ArgumentException("El documento xml no sigue la estructura de Diccionario");
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		private Literal ParseLiteral(XmlNode node)
		{
			try
			{
				Literal l = new Literal();
				try
				{
					// "ID" is tried first, then lower-case "id"; with neither the lookup throws
					// and the whole load fails.
					l.ID = node.Attributes["ID"].Value; //es el atributo del literal
        
				}
				catch
				{
					l.ID = node.Attributes["id"].Value; //es el atributo del literal
      
				}
            
				foreach(XmlNode child in node.ChildNodes)
				{
					switch(child.Name)
					{
						case "Equivalencia": //UN LITERAL
						{
							l.Equivalencias.Add(ParseEquivalencia(child));
							break;
						}
					}
				}
				return l;
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		private Equivalencia ParseEquivalencia(XmlNode node)
		{
			Equivalencia e = new Equivalencia();
			e.LangCode = node.Attributes["lang"].Value; // el lenguaje de la equivalencia
			// An empty element is read as "undefined"; a missing lang attribute throws.
			if(node.FirstChild != null)
			{
				e.Valor = node.FirstChild.Value; //el valor de la equivalencia
			}
			else
			{
				e.Valor = "undefined"; //el valor de la equivalencia
			}
			return e;
		}

		private void ParseLangDesc(XmlNode node)
		{
			string key;
			foreach (XmlNode node1 in node.ChildNodes)
			{
				switch(node1.Name)
				{
					case "LangDesc": 
					{
						key = node1.Attributes["lang"].Value;
						// The first LangDesc for a code wins; later ones with the same code are
						// ignored, and an empty one throws.
						if(!this.langDesc.ContainsKey(key))
						{
							this.langDesc.Add(key, node1.FirstChild.Value);
						}
						break;
					}
				}
			}

		}

		#endregion

		#region Cargar Diccionario Antiguo

		/// <summary>
		/// Carga un diccionario en el formato antiguo
		/// </summary>
		/// <param name="ubicacion"></param>
		/// <returns></returns>
		public Diccionario LoadDiccionaryFabrizzi(string ubicacion)
		{
			// The result is a new object and this instance is not changed. Its lookup tables stay
			// empty until SetLang is called on it.
			Diccionario dictionary=new Diccionario();
			Hashtable htAvailableLanguages = new Hashtable();
			string defaultLangCode = string.Empty;

			XmlDocument doc =new XmlDocument();
			XmlTextReader r = null;
			try
			{
				r = new XmlTextReader(ubicacion);	
				r.XmlResolver = null;
				doc.Load(r);
			}
			finally
			{
				if (r!=null)
					r.Close();
			}

			//
			// Buscar los literales
			//
			XmlElement xeLiterales = (doc.DocumentElement.SelectSingleNode("Literales") as XmlElement);
			if (xeLiterales==null)
			{
				// The message is looked up in this instance, so it comes in this instance's
				// current language, or as "undefined" when it holds no such literal.
				string strMsg=this.Literal("XmlFileError_NoNodeLiteral");
				throw new Exception(strMsg);
			}

			XmlNodeList xnlLiterales = xeLiterales.SelectNodes("Lit");
			foreach (XmlNode xn in xnlLiterales)
			{
				// atributo id
				XmlAttribute xaId=xn.Attributes["id"];
				string strId = (xaId==null?string.Empty:xaId.InnerText);
				// A Lit with no id attribute, or an empty one, is skipped.
				if (strId.Length<1)   
					continue;

				Literal l = new Literal();
				l.ID=strId;

				// Nodo de Equivalencias
				XmlElement xeEquivalencias=xn.SelectSingleNode("Eqv") as XmlElement;
				// A Lit with no Eqv child stops the whole load.
				if (xeEquivalencias==null)
				{
					string strMsg=this.Literal("XmlFileError_NoNodeEqv");
					throw new Exception(strMsg);
				}

				XmlNodeList xnlEquivalencias = xeEquivalencias.SelectNodes("e");
				foreach (XmlNode xne in xnlEquivalencias)
				{
					// atributo i
					XmlAttribute xaI=xne.Attributes["i"];
					string strCode = (xaI==null?string.Empty:xaI.InnerText);
					if (strCode.Length<1)   
						continue;
					
					Equivalencia eq=new Equivalencia();
					// The code "cn" is stored as "zh-CN", so both spellings count as one language.
					if (strCode=="cn") strCode="zh-CN";
					eq.LangCode=strCode;

					// Ver si hace falta meter un default lang code
					if (defaultLangCode==string.Empty)
						defaultLangCode=strCode;

					// Hay que meter el lang desc en el htAvailableLanguages
					if (!htAvailableLanguages.ContainsKey(strCode))
						htAvailableLanguages.Add(strCode,new LanguageDescription(strCode,strCode));

					// Obtener el valor
					string strValue = string.Empty;
					if (xne==null)
						strValue = string.Empty;
					else
						strValue = xne.InnerText.Trim(new char[]{' ','\r','\n','\t'});
					eq.Valor=strValue;

					l.Equivalencias.Add(eq);						
				}

				dictionary.Literals.Add(l);
			}

			LanguageDescription[] lngs=new LanguageDescription[htAvailableLanguages.Values.Count];
			int iCount=0;
			foreach (LanguageDescription item in htAvailableLanguages.Values)
			{
				lngs[iCount]=item;
				iCount++;
			}
			dictionary.AvailableLanguages=lngs;
			dictionary.DefaultLangCode=defaultLangCode;			
			return dictionary;
		}

		/// <summary>
		/// Guarda el diccionario en el formato antiguo
		/// </summary>
		/// <param name="output"></param>
		public void SaveDiccionaryFabrizzi(string output)
		{
			XmlWriter writer = new XmlTextWriter(output, System.Text.Encoding.UTF8);
			// Unlike Save, this writes an XML declaration.
			writer.WriteStartDocument();
            ((XmlTextWriter)writer).Formatting = System.Xml.Formatting.Indented;
			ParseDiccionarioFabrizzi(writer);
			// WriteEndDocument closes the root element, which the parse step leaves open.
			writer.WriteEndDocument();
			writer.Flush();
			writer.Close();
		}


		private void ParseDiccionarioFabrizzi(XmlWriter writer)
		{
			writer.WriteStartElement("Idiomas"); //<DICCIONARIO
			writer.WriteStartElement("Literales"); // <Literales>

			//Guardo los literales
			foreach(Literal l in Literals)
			{
				writer.WriteStartElement("Lit");
				writer.WriteAttributeString("id",l.ID);
				writer.WriteStartElement("Eqv");
				//Guardo las equivalencias
				foreach(Equivalencia e in l.Equivalencias)
				{
					writer.WriteStartElement("e");
					writer.WriteAttributeString("i",e.LangCode);
					writer.WriteString(e.Valor);
					writer.WriteEndElement();
				}
				writer.WriteEndElement(); //CIERRO LITERAL
				writer.WriteEndElement(); //CIERRO LITERAL
			}
			writer.WriteEndElement(); //CIERRO LITERALES
		}


		#endregion
		private void BuildHash(string langCode)
		{
			this.Strings.Clear();
			// Any exception stops the fill silently, leaving only the entries made so far.
			try
			{
				foreach(Literal l in Literals)
				{
					int index = FindIndex(langCode,l);
					if(index != -1)
					{
						Strings[l.ID] = ((Equivalencia)l.Equivalencias[index]).Valor;
					}
					else
					{
						Strings[l.ID] = "undefined";
					}
				}
			}
			catch{}

		}

		private void BuildHashEng()
		{
			this.EngStrings.Clear();
			try
			{
				foreach(Literal l in Literals)
				{
					int index = FindIndex("en",l);
					if(index != -1)
					{
						EngStrings[l.ID] = ((Equivalencia) l.Equivalencias[index]).Valor;
					}
					else
					{
						EngStrings[l.ID] = "undefined";
					}
				}
			}
			catch{}

		}


		private int FindIndex(string langCode,Literal l)
		{

			// Exact, case-sensitive match; the first one wins, -1 when none.
			for(int i = 0;i < l.Equivalencias.Count;i++)
			{
				if(((Equivalencia) l.Equivalencias[i]).LangCode == langCode)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
