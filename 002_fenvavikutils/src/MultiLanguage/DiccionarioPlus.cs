using System;
using System.Collections;
using System.Xml;

namespace fenvavik.utils.MultiLanguage {
	/// <summary>
	/// Clase Diccionario.
	/// Se encarga de gestionar los diferentes idiomas posibles para una aplicación.
	/// </summary>
	public class DiccionarioPlus {
		///<summary>Propiedad que permite añadir un código de idioma por defecto.
		/// El código de idioma especificado, debe existir en la tabla de idiomas.
		/// Si no existe, no se tendrá en cuenta durante la ejecución.
		/// </summary>
		public string DefaultLangCode {
			get { return defaultLangCode; }
			set { defaultLangCode = value; }
		}
        private string defaultLangCode;
		/// <summary>Propiedad con el código de idioma que se está usando actualmente.
		/// Se inicializa con el mismo valor que DefaultLangCode.
		/// </summary>
		public string SelectedLangCode {
			get { return selectedLangCode; }
		}
        private string selectedLangCode;
        private string soft;
		public string SoftName {
			get { return soft; }
			set { soft = value; }
		}
		/// <summary>Campo Strings.
		/// Tabla hash que contiene las cadenas de texto que pertenecen al
		/// idioma seleccionado actualmente.
		/// </summary>
        private Hashtable Strings;

		/// <summary>Campo EngStrings. 
		/// Tabla hash que contiene las cadenas de texto en inglés.
		/// Los textos que contiene esta tabla se asignan en la primera carga del
		/// Diccionario y no se modifican en la carga a posteriori de otro diccionario que
		/// no sea el inglés. Sirve como idioma de defecto en caso de que no se encuentre
		/// un literal en el idioma activo en un momento dado.
		/// </summary>
        private Hashtable EngStrings;

		/// <summary>Propiedad que permite acceder a los literales de los lenguajes.
		/// A través de esta propiedad se pueden asignar nuevos valores a la lista de literales.
		/// </summary>
		public ArrayList Literals {
			get { return literals; }
			set {
				// The incoming list is copied into the existing one, so a caller who keeps a
				// reference to Literals sees the new contents. Passing this same list as the value
				// clears it first and leaves it empty.
				literals.Clear();
                foreach (object o in value) {
                    literals.Add(o);
                }
			}
		}
        private ArrayList literals;

		private Hashtable langDesc;
		/// <summary>
		/// Propiedad que devuelve un array de los idiomas disponibles.
		/// </summary>
		public LanguageDescription[] AvailableLanguages {
			get {
				LanguageDescription[] availableLan = new LanguageDescription[langDesc.Count];
				int i = 0;
				// The order of the result follows the Hashtable, not the file, and can differ
				// between runs or after changes.
				foreach(string o in langDesc.Keys) {
					availableLan[i] = new LanguageDescription(o, (string)langDesc[o]);
					i++;
				}
				return availableLan;
			}
			set {
				// When langDesc exists it is replaced by a new empty table, so the Clear below
				// runs on an empty table. The setter needs a non-null value array, and a repeated
				// language code throws from Add.
				if(langDesc != null)
					langDesc = new Hashtable();
				langDesc.Clear();
				foreach(LanguageDescription d in value) {
					langDesc.Add(d.langCode, d.langDesc);
				}
			}
		}

        private string strSection;
		/// <summary>
		/// Propiedad que indica la seccion que se cargará del XML.
		/// </summary>
		public string Section {
			get { return strSection; }
			set { strSection = value; }
		}

		/// <summary>Constructor por defecto del Diccionario.
		/// </summary>
		public DiccionarioPlus() {
            literals = new ArrayList();
            Strings = new Hashtable();
            langDesc = new Hashtable();
		}

		/// <summary>Constructor del Diccionario con la sección que se cargará.
		/// </summary>
		public DiccionarioPlus(string section)
			: this() {
			strSection = section;
		}

		/* MÉTODOS PÚBLICOS */

		/// <summary>Guarda el idioma contenido en el diccionario actual como un
		/// archivo XML en la ruta especificada.
		/// </summary>
		/// <param name="output">String con la ruta y el nombre del archivo
		/// de salida.
		/// </param>
		public void Save(string output) {
			// Escribir el XML
			XmlTextWriter writer = new XmlTextWriter(output, System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented; // Para que el xml quede sangrado
            
			// Writes a bare Diccionario root with no XML declaration. LoadFromStandardXml expects
			// that root as the first node.
			ParseDiccionario(writer);
			writer.Flush();
			writer.Close();
		}

		public void SavePlus(string output) {
			// Escribir el XML
			XmlTextWriter writer = new XmlTextWriter(output, System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented; // Para que el xml quede sangrado

			// The declaration comes first, so LanguagePack becomes the second node, which is where
			// the pack loaders read the sections.
			writer.WriteStartDocument();
			ParseDiccionarioPlus(writer);
			writer.Flush();
			writer.Close();
		}

		public void SavePlus(string output, DiccionarioPlus[] pack) {
			// Escribir el XML
			XmlTextWriter writer = new XmlTextWriter(output, System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented; // Para que el xml quede sangrado

			writer.WriteStartDocument();
			writer.WriteStartElement("LanguagePack");
			for(int cont = 0; cont < pack.Length; cont++) {
				// Each section is written in the layout its SoftName calls for. Sections with any
				// other SoftName are left out of the file without notice.
				if(pack[cont].SoftName == "DTP" || pack[cont].SoftName == "ImageDesk") {
					ParseDiccionarioPlusSoftA(writer, pack[cont]);
				} else if(pack[cont].SoftName == "ImageAlbum" || pack[cont].SoftName == "ImageComposer" || pack[cont].SoftName == "ImageGift"
					|| pack[cont].SoftName == "iDeskAlbum" || pack[cont].SoftName == "iDeskComposer" || pack[cont].SoftName == "iDeskGift") {
					ParseDiccionarioPlusSoftB(writer, pack[cont]);
				}
			}
			writer.WriteEndElement();
			writer.Flush();
			writer.Close();
		}

		/// <summary>
		/// Carga un documento xml con el contenido del diccionario. Identifica todos los literales
		/// y los idiomas descritos en el documento.
		/// </summary>
		/// <param name="file">Ruta a un documento xml válido</param>
		public void Load(string file) {
			literals.Clear();
            Strings.Clear();
			langDesc.Clear();
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
            LoadFromStandardXml(doc);
			if(Literals.Count > 0) {
				// The English table is built only on the first load that finds literals. Later
				// loads keep it as it is, so the fallback texts come from whichever file was
				// loaded first.
				if(EngStrings == null) {
					EngStrings = new Hashtable();
					BuildHash("en", EngStrings);
				}
				// DefaultLangCode comes from the DefaultLang node of the file. If the file has
				// none, the value set earlier is kept, and a code with no match fills every entry
				// with "undefined".
				BuildHash(DefaultLangCode, Strings);
			    selectedLangCode = DefaultLangCode;
			}
		}

		/// <summary>
		/// Carga un documento xml con el contenido del diccionario. Identifica todos los literales
		/// y los idiomas descritos en el documento.
		/// </summary>
		/// <param name="file">Ruta a un documento xml válido</param>
		public DiccionarioPlus[] LoadPack(string file) {
			literals.Clear();
            Strings.Clear();
			langDesc.Clear();
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			DiccionarioPlus[] packAux = null;
			LoadFromPackXml(doc, ref packAux);
			// packAux is null if the document root fails the check before an exception is thrown,
			// so this loop runs only on a parsed pack. Every section builds its own tables.
			for(int cont = 0; cont < packAux.Length; cont++) {
				if(packAux[cont].literals.Count > 0) {
					if(packAux[cont].EngStrings == null) {
						packAux[cont].EngStrings = new Hashtable();
						packAux[cont].BuildHash("en", packAux[cont].EngStrings);
					}
					packAux[cont].BuildHash(packAux[cont].DefaultLangCode, packAux[cont].Strings);
					packAux[cont].selectedLangCode = packAux[cont].DefaultLangCode;
				}
			}
			return packAux;
		}

		/// <summary>
		/// Carga un documento xml con el contenido del diccionario. Identifica todos los literales
		/// y los idiomas descritos en el documento.
		/// </summary>
		/// <param name="file">Ruta a un documento xml válido</param>
		public DiccionarioPlus[] LoadPackDesk(string file) {
			literals.Clear();
			Strings.Clear();
			langDesc.Clear();
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			DiccionarioPlus[] packAux = null;
			LoadFromPackDeskXml(doc, ref packAux);
			for(int cont = 0; cont < packAux.Length; cont++) {
				if(packAux[cont].literals.Count > 0) {
					if(packAux[cont].EngStrings == null) {
						packAux[cont].EngStrings = new Hashtable();
						packAux[cont].BuildHashDesk("en", packAux[cont].EngStrings);
					}
					packAux[cont].BuildHash(packAux[cont].DefaultLangCode, packAux[cont].Strings);
					packAux[cont].selectedLangCode = packAux[cont].DefaultLangCode;
				}
			}
			return packAux;
		}

		/// <summary>
		/// Carga un documento xml con el contenido del diccionario. Identifica todos los literales
		/// y los idiomas descritos en el documento.
		/// </summary>
		/// <param name="file">Ruta a un documento xml válido</param>
		public DiccionarioPlus LoadSection(string file) {
			literals.Clear();
            Strings.Clear();
			langDesc.Clear();
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			DiccionarioPlus miPack = null;
			LoadFromSectionXml(doc, ref miPack);
			// The returned section gets both tables, built from its own literals.
			if(miPack != null && miPack.literals.Count > 0) {
				if(miPack.EngStrings == null) {
					miPack.EngStrings = new Hashtable();
					miPack.BuildHash("en", miPack.EngStrings);
				}
				miPack.BuildHash(miPack.defaultLangCode, miPack.Strings);
				miPack.selectedLangCode = miPack.defaultLangCode;
			}
			return miPack;
		}

		/// <summary>
		/// Carga un documento xml con el contenido del diccionario. Identifica todos los literales
		/// y los idiomas descritos en el documento.
		/// </summary>
		/// <param name="file">Ruta a un documento xml válido</param>
		public DiccionarioPlus LoadSectionDesk(string file) {
			literals.Clear();
			Strings.Clear();
			langDesc.Clear();
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			DiccionarioPlus miPack = null;
			LoadFromSectionDeskXml(doc, ref miPack);
			if(miPack != null && miPack.literals.Count > 0) {
				if(miPack.EngStrings == null) {
					miPack.EngStrings = new Hashtable();
					miPack.BuildHash("en", miPack.EngStrings);
				}
				miPack.BuildHash(miPack.defaultLangCode, miPack.Strings);
				miPack.selectedLangCode = miPack.defaultLangCode;
			}
			return miPack;
		}

		/// <summary>
		/// Cambia el idioma del Diccionario al correspondiente al código especificado.
		/// No modificará el idioma actual si no se ha cargado nada o se pasa como parámetro
		/// un código de idioma no válido.
		/// </summary>
		/// <param name="langCode">Código del idioma</param>
		public void SetLang(string langCode) {
			// The code is stored even when it matches no language. In that case, and with literals
			// loaded, every entry becomes "undefined", and Literal(id) then falls back to English.
			// With nothing loaded, only the code changes.
			selectedLangCode = langCode;
            if (Literals.Count > 0) BuildHash(selectedLangCode, Strings);
		}

		/// <summary>
		/// Obtiene el valor de la cadena de texto identificada por el parametro "id".
		/// </summary>
		/// <param name="id">Cadena ID que identifica el texto devuelto</param>
		/// <returns>Cadena con el texto correspondiente al ID solicitado en el idioma
		/// seleccionado actualmente. Devuelve "undefined" si el literal no está definido
		/// en el idioma actual, del mismo modo, devuelve "undefined" si se ha solicitado
		/// un literal que no está definido puesto que no se ha cargado ningún documento.
		/// </returns>
		public string Literal(string id) {
            // A stored value of "undefined" is the marker left by BuildHash or ParseEquivalencia
            // when no text exists. Such an entry is skipped so that the English table can supply
            // the text; only when English has nothing either does "undefined" reach the caller.
            if (Strings.ContainsKey(id) && Strings[id].ToString()!="undefined")
				return Strings[id].ToString();
			else if(EngStrings!=null && EngStrings.ContainsKey(id))
				return EngStrings[id].ToString();
			return "undefined";
		}

		public bool ExisteLiteral(string id) {
            return Strings.ContainsKey(id);
		}

		/// <summary>
		/// Obtiene el valor de la cadena de texto identificada por el parametro "id", aplicando 
		/// los parámetros suministrados como relleno a la cadena resultada.
		/// </summary>
		/// <param name="id">Cadena ID que identifica el texto devuelto</param>
		/// <param name="parameters">Array de objetos para incluir en los parámetros de la cadena resultada.</param>
		/// <returns>Cadena con el texto correspondiente al ID solicitado en el idioma
		/// seleccionado actualmente. Devuelve "undefined" si el literal no está definido
		/// en el idioma actual, del mismo modo, devuelve "undefined" si se ha solicitado
		/// un literal que no está definido puesto que no se ha cargado ningún documento.
		/// </returns>
		public string Literal(string id, params object[] parameters) {
            // Unlike the overload without parameters, an entry holding "undefined" is not treated
            // as missing here. It is formatted and returned as it stands, so English is used only
            // when the ID is absent from the active table.
            if (Strings.ContainsKey(id)) {
                try {
                    // A text whose placeholders do not match the arguments makes String.Format
                    // throw. The caller then gets "undefined" instead of an exception, and English
                    // is not tried. For example, "{0} de {1}" with one argument gives "undefined".
                    return String.Format(Strings[id].ToString(), parameters);
                } catch (Exception) {
                    return "undefined";
                }
            } else if (EngStrings != null && EngStrings.ContainsKey(id)) {
                try {
                    return String.Format(EngStrings[id].ToString(), parameters);
                } catch (Exception) {
                    return "undefined";
                }
            }
		    return "undefined";
		}

		/* MÉTODOS PÚBLICOS PRIVADOS */

		/// <summary>
		/// Escribe el contenido del diccionario en el escritor xml indicado.
		/// </summary>
		/// <param name="writer">Escritor xml de destino</param>
		public void ParseDiccionario(XmlTextWriter writer) {
			writer.WriteStartElement("Diccionario");

			writer.WriteStartElement("DefaultLang");
			writer.WriteString(DefaultLangCode);
			writer.WriteEndElement();

			writer.WriteStartElement("LanguageDescriptions");
			foreach(string key in langDesc.Keys) {
				writer.WriteStartElement("LangDesc");
				writer.WriteAttributeString("lang", key);
				writer.WriteString((string)langDesc[key]);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			foreach(Literal l in Literals) {
				writer.WriteStartElement("Literal");
				writer.WriteAttributeString("ID", l.ID);
				foreach(Equivalencia eq in l.Equivalencias) {
					writer.WriteStartElement("Equivalencia");
					writer.WriteAttributeString("lang", eq.LangCode);
					writer.WriteString(eq.Valor);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		public void ParseDiccionarioPlus(XmlTextWriter writer) {
			writer.WriteStartElement("LanguagePack");

			writer.WriteStartElement("Seccion");
			writer.WriteAttributeString("id", SoftName);
			writer.WriteStartElement("Diccionario");

			writer.WriteStartElement("DefaultLang");
			writer.WriteString(DefaultLangCode);
			writer.WriteEndElement();

			writer.WriteStartElement("LanguageDescriptions");
			foreach(string key in langDesc.Keys) {
				writer.WriteStartElement("LangDesc");
				writer.WriteAttributeString("lang", key);
				writer.WriteString((string)langDesc[key]);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			foreach(Literal l in Literals) {
				writer.WriteStartElement("Literal");
				writer.WriteAttributeString("ID", l.ID);
				foreach(Equivalencia eq in l.Equivalencias) {
					writer.WriteStartElement("Equivalencia");
					writer.WriteAttributeString("lang", eq.LangCode);
					writer.WriteString(eq.Valor);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		public void ParseDiccionarioPlusSoftA(XmlTextWriter writer, DiccionarioPlus dic) {
			writer.WriteStartElement("Seccion");
			writer.WriteAttributeString("id", dic.SoftName);
			writer.WriteStartElement("Diccionario");

			writer.WriteStartElement("DefaultLang");
			writer.WriteString(dic.DefaultLangCode);
			writer.WriteEndElement();

			writer.WriteStartElement("LanguageDescriptions");
			foreach(string key in dic.langDesc.Keys) {
				writer.WriteStartElement("LangDesc");
				writer.WriteAttributeString("lang", key);
				writer.WriteString((string)dic.langDesc[key]);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			foreach(Literal l in dic.Literals) {
				writer.WriteStartElement("Literal");
				writer.WriteAttributeString("ID", l.ID);
				foreach(Equivalencia eq in l.Equivalencias) {
					writer.WriteStartElement("Equivalencia");
					writer.WriteAttributeString("lang", eq.LangCode);
					writer.WriteString(eq.Valor);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// Layout B has no DefaultLang or language list; only literals and their equivalences are
		/// written.
		/// </summary>
		public void ParseDiccionarioPlusSoftB(XmlTextWriter writer, DiccionarioPlus dic) {
			writer.WriteStartElement("Seccion");
			writer.WriteAttributeString("id", dic.SoftName);
			writer.WriteStartElement("Idiomas");
			writer.WriteStartElement("Literales");

			foreach(Literal l in dic.Literals) {
				writer.WriteStartElement("Lit");
				writer.WriteAttributeString("id", l.ID);
				writer.WriteStartElement("Eqv");
				foreach(Equivalencia eq in l.Equivalencias) {
					writer.WriteStartElement("e");
					writer.WriteAttributeString("i", eq.LangCode);
					writer.WriteString(eq.Valor);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
		}


		/// <summary>Convierte de XML a un diccionario.
		/// </summary>
		/// <param name="doc">Documento XML que hay que convertir al diccionario.
		/// </param>
		private void LoadFromStandardXml(XmlDocument doc) {
			try {
                Literals.Clear();
				XmlNode node = doc.DocumentElement;
				if(node.Name == "Diccionario") {
					foreach(XmlNode child in node.ChildNodes)
						switch(child.Name) {
							case "DefaultLang":
								DefaultLangCode = child.FirstChild.Value;
								break;
							case "Literal":
                                Literals.Add(ParseLiteral(child));
								break;
							case "LanguageDescriptions":
								ParseLangDesc(child, this);
								break;
						}
				} else throw new ArgumentException("El documento xml no sigue la estructura de Diccionario");
			} catch(Exception ex) {
				throw ex;
			}
		}

		private void LoadFromPackXml(XmlDocument doc, ref DiccionarioPlus[] pack) {
			try {
				Literals.Clear();
				XmlNode node = doc.FirstChild;
				// Two root shapes are accepted: LanguagePack as the first node, or as the node
				// right after it, for example after an XML declaration. If the first node is not
				// LanguagePack and has no sibling, NextSibling is null and reading Name throws.
				if(node.Name == "LanguagePack" || node.NextSibling.Name == "LanguagePack") {
					if(node.NextSibling != null && node.NextSibling.Name == "LanguagePack")		//Para ficheros WSDL
						node = node.NextSibling;
					// The sections are read from the LanguagePack root, with or without a
					// declaration before it.
					pack = new DiccionarioPlus[doc.DocumentElement.ChildNodes.Count];
					for(int cont = 0; cont < doc.DocumentElement.ChildNodes.Count; cont++) {
						pack[cont] = new DiccionarioPlus();
						node = doc.DocumentElement.ChildNodes[cont];
						// Sections use one of two layouts. ImageDesk/DTP use Diccionario with
						// Literal/Equivalencia nodes, as written by ParseDiccionarioPlusSoftA. The
						// album, composer and gift sections use Idiomas/Literales/Lit/Eqv/e, as
						// written by ParseDiccionarioPlusSoftB. Any other section leaves an empty
						// DiccionarioPlus in its slot.
						if(node.Name == "Seccion" && node.Attributes["id"].Value == "ImageDesk") {
							pack[cont].SoftName = "ImageDesk";
							node = node.FirstChild;
							foreach(XmlNode child in node.ChildNodes)
								switch(child.Name) {
									case "DefaultLang":
										pack[cont].DefaultLangCode = child.FirstChild.Value;
										break;
									case "Literal":
										pack[cont].literals.Add(ParseLiteral(child));
										break;
									case "LanguageDescriptions":
										ParseLangDesc(child, pack[cont]);
										break;
								}
						} else if(node.Name == "Seccion" && (node.Attributes["id"].Value == "ImageAlbum"
						|| node.Attributes["id"].Value == "ImageComposer" || node.Attributes["id"].Value == "ImageGift")) {
							pack[cont].SoftName = node.Attributes["id"].Value;
							// This goes to Seccion/Idiomas/Literales, the first child of the first
							// child. Layout B files must keep that nesting.
							node = node.FirstChild.FirstChild;
							XmlNodeList child = node.SelectNodes("Lit");
							
							foreach(XmlNode misLiterales in child) {
								// Lit nodes with no id, or an empty one, are skipped. So are e
								// nodes with no i attribute below.
								string idlitaux = misLiterales.Attributes["id"] == null ? string.Empty : misLiterales.Attributes["id"].InnerText;
								if(idlitaux.Length >= 1) {
									Literal objLiteral = new Literal();
									objLiteral.ID = idlitaux;

									XmlElement xmlElemLitEq = misLiterales.SelectSingleNode ("Eqv") as XmlElement;
									if(xmlElemLitEq == null) {
										// The error text is looked up in the section being filled,
										// which has no tables built yet at this point. The message
										// is then "undefined" unless that lookup finds something.
										string strErr = pack[cont].Literal ("XmlFileError_NoNodeEqv");
										throw new Exception(strErr);
									}
									XmlNodeList equivNode = ( xmlElemLitEq ).SelectNodes("e");
									foreach(XmlNode equasNode in equivNode) {
										string iUsoAux = equasNode.Attributes["i"] == null ? string.Empty : equasNode.Attributes["i"].InnerText;
										if(iUsoAux.Length >= 1) {
											Equivalencia testLit = new Equivalencia();
											// Language code "cn" in layout B files is stored as
											// "zh-CN", so both spellings select the same language.
											if(iUsoAux == "cn")
												iUsoAux = "zh-CN";

											testLit.LangCode = iUsoAux;
											string textLiteral = string.Empty;
											if(equasNode == null)
												textLiteral = string.Empty;
											else
												textLiteral = ( equasNode.InnerText ).Trim( new char[] { ' ', '\r', '\n', '\t' } );
											testLit.Valor = textLiteral;
											objLiteral.Equivalencias.Add(testLit);
										}
									}
									// Layout B has no language list of its own, so it takes the
									// languages of the first section. This works only when section
									// 0 is layout A and comes first in the file.
									pack[cont].AvailableLanguages = pack[0].AvailableLanguages;
									pack[cont].Literals.Add(objLiteral);
								}
							}
						}
					}
				} else throw new ArgumentException("El documento xml no sigue la estructura de Diccionario");
			} catch(Exception ex) {
				throw ex;
			}
		}

		private void LoadFromPackDeskXml(XmlDocument doc, ref DiccionarioPlus[] pack) {
			try {
				Literals.Clear();
				XmlNode node = doc.FirstChild;
				if(node.Name == "LanguagePack" || node.NextSibling.Name == "LanguagePack") {
					if(node.NextSibling != null && node.NextSibling.Name == "LanguagePack")		//Para ficheros WSDL
						node = node.NextSibling;
					pack = new DiccionarioPlus[doc.DocumentElement.ChildNodes.Count];
					for(int cont = 0; cont < doc.DocumentElement.ChildNodes.Count; cont++) {
						pack[cont] = new DiccionarioPlus();
						node = doc.DocumentElement.ChildNodes[cont];
						if(node.Name == "Seccion") {
							if(node.Attributes["id"].Value == "DTP" || node.Attributes["id"].Value == "ImageDesk") {
								pack[cont].SoftName = node.Attributes["id"].Value;
								node = node.FirstChild;
								foreach(XmlNode child in node.ChildNodes)
									switch(child.Name) {
										case "DefaultLang":
											pack[cont].DefaultLangCode = child.FirstChild.Value;
											break;
										case "Literal":
											pack[cont].literals.Add(ParseLiteral(child));
											break;
										case "LanguageDescriptions":
											ParseLangDesc(child, pack[cont]);
											break;
									}
							} else if(node.Attributes["id"].Value == "ImageAlbum" || node.Attributes["id"].Value == "ImageComposer"
								|| node.Attributes["id"].Value == "ImageGift" || node.Attributes["id"].Value == "iDeskAlbum"
								|| node.Attributes["id"].Value == "iDeskComposer" || node.Attributes["id"].Value == "iDeskGift") {
								pack[cont].SoftName = node.Attributes["id"].Value;
								node = node.FirstChild.FirstChild;
								XmlNodeList child = node.SelectNodes("Lit");

								foreach(XmlNode misLiterales in child) {
									string idlitaux = misLiterales.Attributes["id"] == null ? string.Empty : misLiterales.Attributes["id"].InnerText;
									if(idlitaux.Length >= 1) {
										Literal objLiteral = new Literal();
										objLiteral.ID = idlitaux;

										XmlElement xmlElemLitEq = misLiterales.SelectSingleNode("Eqv") as XmlElement;
										if(xmlElemLitEq == null) {
											string strErr = pack[cont].Literal("XmlFileError_NoNodeEqv");
											throw new Exception(strErr);
										}
										XmlNodeList equivNode = ( xmlElemLitEq ).SelectNodes("e");
										foreach(XmlNode equasNode in equivNode) {
											string iUsoAux = equasNode.Attributes["i"] == null ? string.Empty : equasNode.Attributes["i"].InnerText;
											if(iUsoAux.Length >= 1) {
												Equivalencia testLit = new Equivalencia();
												if(iUsoAux == "cn")
													iUsoAux = "zh-CN";

												testLit.LangCode = iUsoAux;
												string textLiteral = string.Empty;
												if(equasNode == null)
													textLiteral = string.Empty;
												else
													textLiteral = ( equasNode.InnerText ).Trim(new char[] { ' ', '\r', '\n', '\t' });
												testLit.Valor = textLiteral;
												objLiteral.Equivalencias.Add(testLit);
											}
										}
										pack[cont].AvailableLanguages = pack[0].AvailableLanguages;
										pack[cont].Literals.Add(objLiteral);
									}
								}
							}
						}
					}
				} else throw new ArgumentException("El documento xml no sigue la estructura de Diccionario");
			} catch(Exception ex) {
				throw ex;
			}
		}

		private void LoadFromSectionXml(XmlDocument doc, ref DiccionarioPlus pack) {
			try {
				Literals.Clear();
				XmlNode node = doc.FirstChild;
				if(node.Name == "LanguagePack" || node.NextSibling.Name == "LanguagePack") {
					if(node.NextSibling != null && node.NextSibling.Name == "LanguagePack")		//Para ficheros WSDL
						node = node.NextSibling;
					pack = new DiccionarioPlus();
					for(int cont = 0; cont < doc.DocumentElement.ChildNodes.Count; cont++) {
						node = doc.DocumentElement.ChildNodes[cont];
						// Only the section named by Section is read: an iDesk section as layout B,
						// any other as layout A, labelled "ImageDesk" whatever its id.
						if(node.Name == "Seccion" && node.Attributes["id"].Value == strSection && strSection != "iDeskAlbum"
							&& strSection != "iDeskComposer" && strSection != "iDeskGift") {
							pack.SoftName = "ImageDesk";
							node = node.FirstChild;
							foreach(XmlNode child in node.ChildNodes)
								switch(child.Name) {
									case "DefaultLang":
										pack.DefaultLangCode = child.FirstChild.Value;
										break;
									case "Literal":
										pack.literals.Add(ParseLiteral(child));
										break;
									case "LanguageDescriptions":
										ParseLangDesc(child, pack);
										break;
								}
						} else if(node.Name == "Seccion" && node.Attributes["id"].Value == strSection && (node.Attributes["id"].Value == "iDeskAlbum"
							|| node.Attributes["id"].Value == "iDeskComposer" || node.Attributes["id"].Value == "iDeskGift")) {
							pack.SoftName = node.Attributes["id"].Value;
							node = node.FirstChild.FirstChild;
							XmlNodeList child = node.SelectNodes("Lit");

							foreach(XmlNode misLiterales in child) {
								string idlitaux = misLiterales.Attributes["id"] == null ? string.Empty : misLiterales.Attributes["id"].InnerText;
								if(idlitaux.Length >= 1) {
									Literal objLiteral = new Literal();
									objLiteral.ID = idlitaux;

									XmlElement xmlElemLitEq = misLiterales.SelectSingleNode("Eqv") as XmlElement;
									if(xmlElemLitEq == null) {
										string strErr = pack.Literal("XmlFileError_NoNodeEqv");
										throw new Exception(strErr);
									}
									XmlNodeList equivNode = ( xmlElemLitEq ).SelectNodes("e");
									foreach(XmlNode equasNode in equivNode) {
										string iUsoAux = equasNode.Attributes["i"] == null ? string.Empty : equasNode.Attributes["i"].InnerText;
										if(iUsoAux.Length >= 1) {
											Equivalencia testLit = new Equivalencia();
											if(iUsoAux == "cn")
												iUsoAux = "zh-CN";

											testLit.LangCode = iUsoAux;
											string textLiteral = string.Empty;
											if(equasNode == null)
												textLiteral = string.Empty;
											else
												textLiteral = ( equasNode.InnerText ).Trim(new char[] { ' ', '\r', '\n', '\t' });
											testLit.Valor = textLiteral;
											objLiteral.Equivalencias.Add(testLit);
										}
									}
									pack.AvailableLanguages = pack.AvailableLanguages;
									pack.Literals.Add(objLiteral);
								}
							}
						}
					}
				} else throw new ArgumentException("El documento xml no sigue la estructura de Diccionario");
			} catch(Exception ex) {
				throw ex;
			}
		}

		private void LoadFromSectionDeskXml(XmlDocument doc, ref DiccionarioPlus pack) {
			try {
				Literals.Clear();
				XmlNode node = doc.FirstChild;
				if(node.Name == "LanguagePack" || node.NextSibling.Name == "LanguagePack") {
					if(node.NextSibling != null && node.NextSibling.Name == "LanguagePack")		//Para ficheros WSDL
						node = node.NextSibling;
					pack = new DiccionarioPlus();
					for(int cont = 0; cont < doc.DocumentElement.ChildNodes.Count; cont++) {
						node = doc.DocumentElement.ChildNodes[cont];
						// Only the section named by Section is read. Its id decides the layout:
						// DTP/ImageDesk as layout A, the album, composer and gift ids as layout B.
						if(node.Name == "Seccion" && node.Attributes["id"].Value == strSection) {
							if(node.Attributes["id"].Value == "DTP" || node.Attributes["id"].Value == "ImageDesk") {
								pack.SoftName = "ImageDesk";
								node = node.FirstChild;
								foreach(XmlNode child in node.ChildNodes)
									switch(child.Name) {
										case "DefaultLang":
											pack.DefaultLangCode = child.FirstChild.Value;
											break;
										case "Literal":
											pack.literals.Add(ParseLiteral(child));
											break;
										case "LanguageDescriptions":
											ParseLangDesc(child, pack);
											break;
									}
							} else if(node.Name == "Seccion" && node.Attributes["id"].Value == strSection) {
								if(node.Attributes["id"].Value == "ImageAlbum"
									|| node.Attributes["id"].Value == "ImageComposer" || node.Attributes["id"].Value == "ImageGift"
									|| node.Attributes["id"].Value == "iDeskAlbum"
									|| node.Attributes["id"].Value == "iDeskComposer" || node.Attributes["id"].Value == "iDeskGift") {
									pack.SoftName = node.Attributes["id"].Value;
									node = node.FirstChild.FirstChild;
									XmlNodeList child = node.SelectNodes("Lit");

									foreach(XmlNode misLiterales in child) {
										string idlitaux = misLiterales.Attributes["id"] == null ? string.Empty : misLiterales.Attributes["id"].InnerText;
										if(idlitaux.Length >= 1) {
											Literal objLiteral = new Literal();
											objLiteral.ID = idlitaux;

											XmlElement xmlElemLitEq = misLiterales.SelectSingleNode("Eqv") as XmlElement;
											if(xmlElemLitEq == null) {
												string strErr = pack.Literal("XmlFileError_NoNodeEqv");
												throw new Exception(strErr);
											}
											XmlNodeList equivNode = ( xmlElemLitEq ).SelectNodes("e");
											foreach(XmlNode equasNode in equivNode) {
												string iUsoAux = equasNode.Attributes["i"] == null ? string.Empty : equasNode.Attributes["i"].InnerText;
												if(iUsoAux.Length >= 1) {
													Equivalencia testLit = new Equivalencia();
													if(iUsoAux == "cn")
														iUsoAux = "zh-CN";

													testLit.LangCode = iUsoAux;
													string textLiteral = string.Empty;
													if(equasNode == null)
														textLiteral = string.Empty;
													else
														textLiteral = ( equasNode.InnerText ).Trim(new char[] { ' ', '\r', '\n', '\t' });
													testLit.Valor = textLiteral;
													objLiteral.Equivalencias.Add(testLit);
												}
											}
											pack.AvailableLanguages = pack.AvailableLanguages;
											pack.Literals.Add(objLiteral);
										}
									}
								}
							}
						}
					}
				} else throw new ArgumentException("El documento xml no sigue la estructura de Diccionario");
			} catch(Exception ex) {
				throw ex;
			}
		}

		private Literal ParseLiteral(XmlNode node) {
			try {
				Literal lit = new Literal();
				try {
					// Layout A files may spell the attribute "ID" or "id". A missing "ID" throws
					// on null, and the catch retries with "id". If both are missing, the exception
					// goes to the caller.
					lit.ID = node.Attributes["ID"].Value;
				} catch {
					lit.ID = node.Attributes["id"].Value;
				}
				foreach(XmlNode child in node.ChildNodes) {
					switch(child.Name) {
						case "Equivalencia":
							lit.Equivalencias.Add(ParseEquivalencia(child));
							break;
					}
				}
				return lit;
			} catch(Exception ex) {
				throw ex;
			}
		}

		private Equivalencia ParseEquivalencia(XmlNode node) {
			Equivalencia eq = new Equivalencia();
			eq.LangCode = node.Attributes["lang"].Value;
			// An Equivalencia element with no content stores "undefined", which Literal(id) treats
			// as missing and replaces with English.
			if(node.FirstChild != null)
				eq.Valor = node.FirstChild.Value;
			else
				eq.Valor = "undefined";
			return eq;
		}

		private void ParseLangDesc(XmlNode node, DiccionarioPlus d) {
			foreach(XmlNode child in node.ChildNodes) {
				switch(child.Name) {
					case "LangDesc":
						string lang = child.Attributes["lang"].Value;
						// Descriptions go into the given dictionary, but the duplicate check looks
						// at this instance's table. Adding a language twice to the same section
						// throws from Hashtable.Add.
						if(!langDesc.ContainsKey(lang) && d != null)
							d.langDesc.Add(lang, child.FirstChild.Value);
						break;
				}
			}
		}

		public DiccionarioPlus LoadMySection(string file, string section)
		{
			literals.Clear();
			Strings.Clear();
			langDesc.Clear();
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			DiccionarioPlus miPack = null;
			LoadMySectionXml(doc, ref miPack, section);
			if (miPack != null && miPack.literals.Count > 0)
			{
				if (miPack.EngStrings == null)
				{
					miPack.EngStrings = new Hashtable();
					miPack.BuildHash("en", miPack.EngStrings);
				}
				miPack.BuildHash(miPack.defaultLangCode, miPack.Strings);
				miPack.selectedLangCode = miPack.defaultLangCode;
			}
			return miPack;
		}

		private void LoadMySectionXml(XmlDocument doc, ref DiccionarioPlus pack, string mySection)
		{
			try
			{
				Literals.Clear();
				XmlNode node = doc.FirstChild;
				if (node.Name == "LanguagePack" || node.NextSibling.Name == "LanguagePack")
				{
					if (node.NextSibling != null && node.NextSibling.Name == "LanguagePack")		//Para ficheros WSDL
						node = node.NextSibling;
					pack = new DiccionarioPlus();
					for (int cont = 0; cont < doc.DocumentElement.ChildNodes.Count; cont++)
					{
						node = doc.DocumentElement.ChildNodes[cont];
						if (node.Name == "Seccion" && node.Attributes["id"].Value == mySection)
						{
							// A matching iDesk section is read as layout B, and continue skips the
							// layout A reading below. Any other matching id falls through and is
							// read as layout A.
							if (mySection == "iDeskAlbum" || mySection == "iDeskComposer" || mySection == "iDeskGift")
							{
								pack.SoftName = node.Attributes["id"].Value;
								node = node.FirstChild.FirstChild;
								XmlNodeList child = node.SelectNodes("Lit");

								foreach (XmlNode misLiterales in child)
								{
									string idlitaux = misLiterales.Attributes["id"] == null ? string.Empty : misLiterales.Attributes["id"].InnerText;
									if (idlitaux.Length >= 1)
									{
										Literal objLiteral = new Literal();
										objLiteral.ID = idlitaux;

										XmlElement xmlElemLitEq = misLiterales.SelectSingleNode("Eqv") as XmlElement;
										if (xmlElemLitEq == null)
										{
											string strErr = pack.Literal("XmlFileError_NoNodeEqv");
											throw new Exception(strErr);
										}
										XmlNodeList equivNode = (xmlElemLitEq).SelectNodes("e");
										foreach (XmlNode equasNode in equivNode)
										{
											string iUsoAux = equasNode.Attributes["i"] == null ? string.Empty : equasNode.Attributes["i"].InnerText;
											if (iUsoAux.Length >= 1)
											{
												Equivalencia testLit = new Equivalencia();
												if (iUsoAux == "cn")
													iUsoAux = "zh-CN";

												testLit.LangCode = iUsoAux;
												string textLiteral = string.Empty;
												if (equasNode == null)
													textLiteral = string.Empty;
												else
													textLiteral = (equasNode.InnerText).Trim(new char[] { ' ', '\r', '\n', '\t' });
												testLit.Valor = textLiteral;
												objLiteral.Equivalencias.Add(testLit);
											}
										}
										pack.AvailableLanguages = pack.AvailableLanguages;
										pack.Literals.Add(objLiteral);
									}
								}
								continue;
							}
						}
						if (node.Name == "Seccion" && node.Attributes["id"].Value == mySection)
						{
							pack.SoftName = "ImageDesk";
							node = node.FirstChild;

							foreach (XmlNode child in node.ChildNodes)
							{
								switch (child.Name)
								{
									case "DefaultLang":
										pack.DefaultLangCode = child.FirstChild.Value;
										break;
									case "Literal":
										pack.literals.Add(ParseLiteral(child));
										break;
									case "LanguageDescriptions":
										ParseLangDesc(child, pack);
										break;
								}
							}
						}
					}
				}
				else throw new ArgumentException("El documento xml no sigue la estructura de Diccionario");
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Fills the given table with one entry per literal ID for the requested language. A
		/// literal whose ID is already present makes Add throw, and the empty catch then stops the
		/// fill with the table only partly built, so literal IDs must be unique within a section.
		/// </summary>
		private void BuildHash(string langCode, Hashtable Strings) {
			Strings.Clear();
			try {
				foreach(Literal o in Literals) {
					// Each literal's value is found by its own language code; a literal without
					// that language reads "undefined", and a repeated ID keeps its last value.
					int j = FindIndex(langCode, o);
					if(j != -1)
						Strings[o.ID] = ((Equivalencia)o.Equivalencias[j]).Valor;
					else
						Strings[o.ID] = "undefined";
				}
			} catch {
			}
		}

		/// <summary>
		/// The iDesk layouts fill their tables by the same rule as BuildHash.
		/// </summary>
		private void BuildHashDesk(string langCode, Hashtable Strings) {
			BuildHash(langCode, Strings);
		}

		private int FindIndex(string langCode, Literal l) {
			for(int i = 0; i < l.Equivalencias.Count; i++) {
				if(( (Equivalencia)l.Equivalencias[i] ).LangCode == langCode)
					return i;
			}
			return -1;
		}

		public Literal GetLiteral(string p) {
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
