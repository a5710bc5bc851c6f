using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

namespace fenvavik.utils.MultiLanguage
{
	/// <summary>
	/// Converts between per-language resx files and a single Diccionario, in two resx layouts; the
	/// methods ending in 2005 handle the newer layout.
	/// </summary>
	public class DiccionarioResource
	{
		#region "Methods"

		/// <summary>
		/// Genera un diccionario (Diccionario) a partir de las resources (.resx) que existen en un directorio y con un prefijo
		/// </summary>
		/// <param name="pathFolder">Path del directorio, dónde estan los archivos</param>
		/// <param name="prefix">Prefijo de los archivos</param>
		/// <returns>Devuelve el diccionario</returns>
		public static Diccionario GenerateDiccionario(string pathFolder, string prefix)
		{
			Diccionario oDiccionario = null;
			Hashtable hsEquivalencias = new Hashtable();
			Hashtable hsIDLiterales = new Hashtable();
			Hashtable hsEquivalenciasTMP = null;
			string []aFiles = null;
			// Matches files such as "Strings.es.resx" when the prefix is "Strings".
			string strFilterFiles = prefix + ".*.resx";
			string strLanguage = "";

			//Chequeamos el path.
			if(Directory.Exists(pathFolder) == false)
				return null;
			//Extraemos la lista de archivos
			aFiles = Directory.GetFiles(pathFolder, strFilterFiles);

			//Si tenemos algún archivo, continuamos.
			if(aFiles == null || aFiles.Length == 0)
				return null;

			//Aquí leemos el contenido de los xmls y lo pasamos a la hastable.
			foreach(string filePath in aFiles)
			{
				// The language code is everything after the first dot of the name without
				// extension: "Strings.es.resx" gives "Strings.es", then "es". A prefix that itself
				// holds a dot would leave part of it in the code.
				strLanguage = Path.GetFileNameWithoutExtension(filePath);
				strLanguage = strLanguage.Substring(strLanguage.IndexOf(".")+1);

				//Leemos el xml
				hsEquivalenciasTMP = LoadFile(filePath);

				//Almacenamos la hashtable sólo si la lectura no ha sido errónea.
				if(hsEquivalenciasTMP != null)
				{
					//Almacenamos la Hashtable de Literales y rellenamos la de IDs sin repetir
					hsEquivalencias.Add(strLanguage, hsEquivalenciasTMP);
					// Builds the union of IDs across all languages, so an ID present in only one
					// file still becomes a Literal. The stored value is only a placeholder; only
					// the keys are used.
					if(hsEquivalenciasTMP.Keys.Count > 0)
					{
						foreach(string strID in hsEquivalenciasTMP.Keys)
						{
							if(hsIDLiterales.ContainsKey(strID) == false)
								hsIDLiterales.Add(strID, "undefined");
						}
					}
				}
			}

			//Generamos el diccionario en memoria.
			if(hsEquivalencias.Count > 0)
			{
				//Generamos las estructuras del diccionario.
				oDiccionario = new Diccionario();
				ArrayList oArrDesc = new ArrayList();
				ArrayList oArrLiterales = new ArrayList();

				//Generamos lista de prefijos
				foreach(string strLang in hsEquivalencias.Keys)
				{
					//AvailableLanguages
					LanguageDescription langDesc = new LanguageDescription(strLang, strLang);
					oArrDesc.Add(langDesc);
				}
				// Language codes double as descriptions because the files carry no readable
				// language name.
				oDiccionario.AvailableLanguages = (LanguageDescription[])oArrDesc.ToArray(typeof(LanguageDescription));

				//Generamos la lista de Literales.
				if(hsIDLiterales.Keys.Count > 0)
				{
					//Vamos ID por ID.
					foreach(string strID in hsIDLiterales.Keys)
					{
						//Creamos un nuevo literal.
						Literal literal = new Literal();
						literal.ID = strID;
						ArrayList oArrEquivTMP = new ArrayList();
						// Every Literal gets one Equivalencia per loaded language, so a missing
						// translation shows as the text "undefined" rather than an absent entry.
						foreach(string strLang in hsEquivalencias.Keys)
						{
							if(hsEquivalencias.ContainsKey(strLang))
							{
								Equivalencia eqv = new Equivalencia();
								eqv.LangCode = strLang;
								// Hashtable enumeration order is unspecified, so the order of
								// languages and literals in the result can differ between runs.
								if(((Hashtable)hsEquivalencias[strLang]).ContainsKey(strID))
									eqv.Valor = ((Hashtable)hsEquivalencias[strLang])[strID].ToString();
								else
									eqv.Valor = "undefined";
								oArrEquivTMP.Add(eqv);
							}
						}
						literal.Equivalencias = oArrEquivTMP;
						oArrLiterales.Add(literal);
					}
					// Literals stays unset when no file held any data entry, even though the
					// dictionary itself is returned.
					oDiccionario.Literals = oArrLiterales;
				}
				// The default language is fixed to "en", whether or not an "en" file was found.
				oDiccionario.DefaultLangCode = "en";
			}
			return oDiccionario;
		}


		/// <summary>
		/// Same as GenerateDiccionario, but reads each file with LoadFile2005, the 2005 layout.
		/// </summary>
		public static Diccionario GenerateDiccionario2005(string pathFolder, string prefix)
		{
			Diccionario oDiccionario = null;
			Hashtable hsEquivalencias = new Hashtable();
			Hashtable hsIDLiterales = new Hashtable();
			Hashtable hsEquivalenciasTMP = null;
			string []aFiles = null;
			string strFilterFiles = prefix + ".*.resx";
			string strLanguage = "";

			//Chequeamos el path.
			if(Directory.Exists(pathFolder) == false)
				return null;
			//Extraemos la lista de archivos
			aFiles = Directory.GetFiles(pathFolder, strFilterFiles);

			//Si tenemos algún archivo, continuamos.
			if(aFiles == null || aFiles.Length == 0)
				return null;

			//Aquí leemos el contenido de los xmls y lo pasamos a la hastable.
			foreach(string filePath in aFiles)
			{
				strLanguage = Path.GetFileNameWithoutExtension(filePath);
				strLanguage = strLanguage.Substring(strLanguage.IndexOf(".")+1);

				//Leemos el xml
				hsEquivalenciasTMP = LoadFile2005(filePath);

				//Almacenamos la hashtable sólo si la lectura no ha sido errónea.
				if(hsEquivalenciasTMP != null)
				{
					//Almacenamos la Hashtable de Literales y rellenamos la de IDs sin repetir
					hsEquivalencias.Add(strLanguage, hsEquivalenciasTMP);
					if(hsEquivalenciasTMP.Keys.Count > 0)
					{
						foreach(string strID in hsEquivalenciasTMP.Keys)
						{
							if(hsIDLiterales.ContainsKey(strID) == false)
								hsIDLiterales.Add(strID, "undefined");
						}
					}
				}
			}

			//Generamos el diccionario en memoria.
			if(hsEquivalencias.Count > 0)
			{
				//Generamos las estructuras del diccionario.
				oDiccionario = new Diccionario();
				ArrayList oArrDesc = new ArrayList();
				ArrayList oArrLiterales = new ArrayList();

				//Generamos lista de prefijos
				foreach(string strLang in hsEquivalencias.Keys)
				{
					//AvailableLanguages
					LanguageDescription langDesc = new LanguageDescription(strLang, strLang);
					oArrDesc.Add(langDesc);
				}
				oDiccionario.AvailableLanguages = (LanguageDescription[])oArrDesc.ToArray(typeof(LanguageDescription));

				//Generamos la lista de Literales.
				if(hsIDLiterales.Keys.Count > 0)
				{
					//Vamos ID por ID.
					foreach(string strID in hsIDLiterales.Keys)
					{
						//Creamos un nuevo literal.
						Literal literal = new Literal();
						literal.ID = strID;
						ArrayList oArrEquivTMP = new ArrayList();
						foreach(string strLang in hsEquivalencias.Keys)
						{
							if(hsEquivalencias.ContainsKey(strLang))
							{
								Equivalencia eqv = new Equivalencia();
								eqv.LangCode = strLang;
								if(((Hashtable)hsEquivalencias[strLang]).ContainsKey(strID))
									eqv.Valor = ((Hashtable)hsEquivalencias[strLang])[strID].ToString();
								else
									eqv.Valor = "undefined";
								oArrEquivTMP.Add(eqv);
							}
						}
						literal.Equivalencias = oArrEquivTMP;
						oArrLiterales.Add(literal);
					}
					oDiccionario.Literals = oArrLiterales;
				}
				oDiccionario.DefaultLangCode = "en";
			}
			return oDiccionario;
		}

		/// <summary>
		/// Genera un diccionario(Diccionario) a partir de las resources (.resx) que existen en un directorio y con un prefijo
		/// </summary>
		/// <param name="pathFolder">Path del directorio, dónde estan los archivos</param>
		/// <param name="prefix">Prefijo de los archivos</param>
		/// <param name="pathOut">Path dónde guardaremos el diccionario</param>
		/// <param name="filenameOut">Nombre del archivo</param>
		/// <returns>True if successful</returns>
		public static bool GenerateDiccionario(string pathFolder, string prefix, string pathOut, string filenameOut)
		{
			//Generamos el diccionario.
			Diccionario oDiccionario = null;

			//Path in check.
			if(Directory.Exists(pathFolder) == false)
				return false;

			//Path out check.
			if(Directory.Exists(pathOut) == false)
				if(Directory.CreateDirectory(pathOut) == null)
					return false;

			//Generamos el diccionario
			oDiccionario = GenerateDiccionario(pathFolder, prefix);
			if(oDiccionario == null)
				return false;

			//Lo guardamos
			oDiccionario.Save(Path.Combine(pathOut, filenameOut));
			return true;
		}

		/// <summary>
		/// Same as the overload above, but reads the files in the 2005 resx layout.
		/// </summary>
		public static bool GenerateDiccionario2005(string pathFolder, string prefix, string pathOut, string filenameOut)
		{
			//Generamos el diccionario.
			Diccionario oDiccionario = null;

			//Path in check.
			if(Directory.Exists(pathFolder) == false)
				return false;

			//Path out check.
			if(Directory.Exists(pathOut) == false)
				if(Directory.CreateDirectory(pathOut) == null)
					return false;

			//Generamos el diccionario
			oDiccionario = GenerateDiccionario2005(pathFolder, prefix);
			if(oDiccionario == null)
				return false;

			//Lo guardamos
			oDiccionario.Save(Path.Combine(pathOut, filenameOut));
			return true;
		}

		/// <summary>
		/// Generates resx files from a diccionary (Diccionario)
		/// </summary>
		/// <param name="pathFileDiccionario"> Path to the diccionary</param>
		/// <param name="pathOut"> Path where we save the generated resources</param>
		/// <param name="prefixname"> Prefix of the generated resource files</param>
		/// <returns>true if successful</returns>
		public static bool GenerateResources(string pathFileDiccionario, string pathOut, string prefixname)
		{
			//Variables locales.
			Diccionario oDiccionario = new Diccionario();

			//Path out check.
			if(Directory.Exists(pathOut) == false)
				if(Directory.CreateDirectory(pathOut) == null)
					return false;

			//Path in check.
			if(File.Exists(pathFileDiccionario) == false)
				return false;

			//Cargamos el diccionario y generamos los resources.
			oDiccionario.Load(pathFileDiccionario);
			return GenerateResources(oDiccionario, pathOut, prefixname);
		}

		/// <summary>
		/// Loads a saved dictionary and writes it back out as resx files in the 2005 layout.
		/// </summary>
		public static bool GenerateResources2005(string pathFileDiccionario, string pathOut, string prefixname)
		{
			//Variables locales.
			Diccionario oDiccionario = new Diccionario();

			//Path out check.
			if(Directory.Exists(pathOut) == false)
				if(Directory.CreateDirectory(pathOut) == null)
					return false;

			//Path in check.
			if(File.Exists(pathFileDiccionario) == false)
				return false;

			//Cargamos el diccionario y generamos los resources.
			oDiccionario.Load(pathFileDiccionario);
			return GenerateResources2005(oDiccionario, pathOut, prefixname);
		}

		/// <summary>
		/// Generates resx files from a diccionary (Diccionario)
		/// </summary>
		/// <param name="dicc"> Diccionary</param>
		/// <param name="pathOut"> Path where we save the generated resources</param>
		/// <param name="prefixname"> Prefix of the generated resource files</param>
		public static bool GenerateResources(Diccionario dicc, string pathOut, string prefixname)
		{
			//Variables locales
			string strFile = "";
			// The ID list is taken once, so every language file lists the same names in the same
			// order.
			ArrayList aIdLit = new ArrayList();

			//Check parameters
			if(dicc == null)
				return false;

			//Out path chack.
			if(Directory.Exists(pathOut) == false)
				if(Directory.CreateDirectory(pathOut) == null)
					return false;

			//Extraemos los ID's de los literales
			foreach(Literal literal in dicc.Literals)
				aIdLit.Add(literal.ID);

			//Guardamos resources
			foreach(LanguageDescription language in dicc.AvailableLanguages)
			{
				//Seteamos el lenguage
				dicc.SetLang(language.langCode);
				strFile = Path.Combine(pathOut, String.Format("{0}.{1}.resx", prefixname, language.langCode));

				if(File.Exists(strFile))
				{
					// An existing file is deleted first. If it still exists afterwards, the method
					// gives up instead of writing over it.
					File.Delete(strFile);
					if(File.Exists(strFile))
						return false;
				}

				//Guardamos
				if(SaveFile(strFile, dicc, aIdLit) == false)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Same as GenerateResources, but writes each file with SaveFile2005.
		/// </summary>
		public static bool GenerateResources2005(Diccionario dicc, string pathOut, string prefixname)
		{
			//Variables locales
			string strFile = "";
			ArrayList aIdLit = new ArrayList();

			//Check parameters
			if(dicc == null)
				return false;

			//Out path chack.
			if(Directory.Exists(pathOut) == false)
				if(Directory.CreateDirectory(pathOut) == null)
					return false;

			//Extraemos los ID's de los literales
			foreach(Literal literal in dicc.Literals)
				aIdLit.Add(literal.ID);

			//Guardamos resources
			foreach(LanguageDescription language in dicc.AvailableLanguages)
			{
				//Seteamos el lenguage
				dicc.SetLang(language.langCode);
				strFile = Path.Combine(pathOut, String.Format("{0}.{1}.resx", prefixname, language.langCode));

				if(File.Exists(strFile))
				{
					File.Delete(strFile);
					if(File.Exists(strFile))
						return false;
				}

				//Guardamos
				if(SaveFile2005(strFile, dicc, aIdLit) == false)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Procesa el xml a partir de un path al xml
		/// </summary>
		/// <param name="filepath">Path del xml</param>
		/// <returns>Hashtable con las equivalencias leidas.</returns>
		private static Hashtable LoadFile(string filepath)
		{
			//Variables locales
			Hashtable hsEquivalencias = null;
			XmlDocument oXmlDoc = new XmlDocument();
			// With no resolver, loading the document fetches no external DTDs or entities.
			oXmlDoc.XmlResolver = null;
			string str = "";

			try
			{
				//Load the xml file
				oXmlDoc.Load(filepath);
				hsEquivalencias = new Hashtable();

				//Se va al root
				XmlNode nodeRoot = oXmlDoc.FirstChild;

				//Se va al el resheader y accede al siguiente que debería ser el root
				nodeRoot = nodeRoot.NextSibling;

				//Hay que acceder a las equivalencias
				if(nodeRoot != null && nodeRoot.ChildNodes != null && nodeRoot.ChildNodes.Count > 0)
				{
					foreach(XmlNode node in nodeRoot.ChildNodes)
					{
						str = "";
						//Accede a las equivalencias
						if(node.Name == "data")
						{
							//Agregamos la equivalencia
							str = node.Attributes["name"].Value;
							// Only the first data entry with a given name is kept; later
							// duplicates are ignored.
							if(hsEquivalencias.ContainsKey(str) == false)
								hsEquivalencias.Add(str, node["value"].InnerText);		//El label es Key de la Hashtable y el valor es el nuevo valor
						}
					}
				}
			}
			catch
			{
				// A file that fails to read gives no table, so its language is left out.
				hsEquivalencias = null;
			}
			return hsEquivalencias;
		}

		///<summary>
		/// Writes a resx file with the literals of the diccionary in its current language
		///</summary>
		///<param name="filename">Complete path of the file</param>
		///<param name="dicc">Diccionary</param>
		///<param name="aIDLiterals">String vector containing the resource names</param>
		private static bool SaveFile(string filename, Diccionario dicc, ArrayList aIDLiterals)
		{
			char comillas = (char)34;
			string strComillas = comillas.ToString();

			// The writer is not wrapped in try/finally, so an exception while writing leaves the
			// file open until the object is collected.
			StreamWriter output = new System.IO.StreamWriter(filename);
			output.WriteLine(String.Format("<?xml version={0}1.0{0} encoding={0}utf-8{0} ?>", strComillas));
			// Lines without a {0} placeholder ignore the quote argument and are written unchanged.
			output.WriteLine(String.Format("<root>", strComillas));
			output.WriteLine(String.Format("\t<xsd:schema id={0}root{0} xmlns={0}{0} xmlns:xsd={0}http://www.w3.org/2001/XMLSchema{0} xmlns:msdata={0}urn:schemas-microsoft-com:xml-msdata{0}>", strComillas));
			output.WriteLine(String.Format("\t\t<xsd:element name={0}root{0} msdata:IsDataSet={0}true{0}>", strComillas));
			output.WriteLine(String.Format("\t\t\t<xsd:complexType>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t<xsd:choice maxOccurs={0}unbounded{0}>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t<xsd:element name={0}data{0}>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t<xsd:complexType>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t\t<xsd:sequence>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t\t\t<xsd:element name={0}value{0} type={0}xsd:string{0} minOccurs={0}0{0} msdata:Ordinal={0}1{0} />", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t\t\t<xsd:element name={0}comment{0} type={0}xsd:string{0} minOccurs={0}0{0} msdata:Ordinal={0}2{0} />", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t\t</xsd:sequence>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t\t<xsd:attribute name={0}name{0} type={0}xsd:string{0} />", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t\t<xsd:attribute name={0}type{0} type={0}xsd:string{0} />", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t\t<xsd:attribute name={0}mimetype{0} type={0}xsd:string{0} />", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t</xsd:complexType>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t</xsd:element>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t<xsd:element name={0}resheader{0}>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t<xsd:complexType>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t\t<xsd:sequence>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t\t\t<xsd:element name={0}value{0} type={0}xsd:string{0} minOccurs={0}0{0} msdata:Ordinal={0}1{0} />", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t\t</xsd:sequence>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t\t<xsd:attribute name={0}name{0} type={0}xsd:string{0} use={0}required{0} />", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t\t</xsd:complexType>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t\t</xsd:element>", strComillas));
			output.WriteLine(String.Format("\t\t\t\t</xsd:choice>", strComillas));
			output.WriteLine(String.Format("\t\t\t</xsd:complexType>", strComillas));
			output.WriteLine(String.Format("\t\t</xsd:element>", strComillas));
			output.WriteLine(String.Format("\t</xsd:schema>", strComillas));
			output.WriteLine(String.Format("\t<resheader name={0}ResMimeType{0}>", strComillas));
			output.WriteLine(String.Format("\t\t<value>text/microsoft-resx</value>", strComillas));
			output.WriteLine(String.Format("\t</resheader>", strComillas));
			output.WriteLine(String.Format("\t<resheader name={0}Version{0}>", strComillas));
			output.WriteLine(String.Format("\t\t<value>1.0.0.0</value>", strComillas));
			output.WriteLine(String.Format("\t</resheader>", strComillas));
			output.WriteLine(String.Format("\t<resheader name={0}Reader{0}>", strComillas));
			output.WriteLine(String.Format("\t\t<value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>", strComillas));
			output.WriteLine(String.Format("\t</resheader>", strComillas));
			output.WriteLine(String.Format("\t<resheader name={0}Writer{0}>", strComillas));
			output.WriteLine(String.Format("\t\t<value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>", strComillas));
			output.WriteLine(String.Format("\t</resheader>", strComillas));

			//Guardamos los datos de los literales
			if(aIDLiterals != null && aIDLiterals.Count > 0)
			{
				// The order of the data elements follows the order of the IDs passed in.
				foreach(string idLit in aIDLiterals)
				{
					output.WriteLine(String.Format("\t<data name={0}{1}{0}>", strComillas, System.Security.SecurityElement.Escape(idLit)));
					output.WriteLine(String.Format("\t\t<value>{0}</value>", System.Security.SecurityElement.Escape(dicc.Literal(idLit))));
					output.WriteLine("\t</data>");
				}
			}
			output.WriteLine(String.Format("</root>", strComillas));
			output.Close();
			return true;
		}

		/// <summary>
		/// Same as LoadFile, but for the 2005 layout. Values are trimmed of surrounding whitespace.
		/// </summary>
		private static Hashtable LoadFile2005(string filepath)
		{
			//Variables locales
			Hashtable hsEquivalencias = null;
			XmlDocument oXmlDoc = new XmlDocument();
			oXmlDoc.XmlResolver = null;
			string str = "";

			try
			{
				//Load the xml file
				oXmlDoc.Load(filepath);
				hsEquivalencias = new Hashtable();

				//Se va al root
				XmlNode nodeRoot = oXmlDoc.FirstChild;

				//Se va al el resheader y accede al siguiente que debería ser el root
				nodeRoot = nodeRoot.NextSibling;

				//Hay que acceder a las equivalencias
				if(nodeRoot != null && nodeRoot.ChildNodes != null && nodeRoot.ChildNodes.Count > 0)
				{
					foreach(XmlNode node in nodeRoot.ChildNodes)
					{
						str = "";
						//Accede a las equivalencias
						if(node.Name == "data")
						{
							//Agregamos la equivalencia
							str = node.Attributes["name"].Value;
							if(hsEquivalencias.ContainsKey(str) == false)
								hsEquivalencias.Add(str, node["value"].InnerText.Trim());		//El label es Key de la Hashtable y el valor es el nuevo valor
						}
					}
				}
			}
			catch
			{
				hsEquivalencias = null;
			}
			return hsEquivalencias;
		}

		///<summary>
		/// Writes a resx file (2005 format) with the literals of the diccionary in its current language
		///</summary>
		///<param name="filename">Complete path of the file</param>
		///<param name="dicc">Diccionary</param>
		///<param name="aIDLiterals">String vector containing the resource names</param>
		private static bool SaveFile2005(string filename, Diccionario dicc, ArrayList aIDLiterals)
		{
			char comillas = (char)34;
			string strComillas = comillas.ToString();

			StreamWriter output = new System.IO.StreamWriter(filename);
			output.WriteLine(String.Format("<?xml version={0}1.0{0} encoding={0}utf-8{0}?>", strComillas));
			output.WriteLine(String.Format("<root>", strComillas));
			output.WriteLine(String.Format("  <xsd:schema id={0}root{0} xmlns={0}{0} xmlns:xsd={0}http://www.w3.org/2001/XMLSchema{0} xmlns:msdata={0}urn:schemas-microsoft-com:xml-msdata{0}>", strComillas));
			output.WriteLine(String.Format("    <xsd:import namespace={0}http://www.w3.org/XML/1998/namespace{0} />", strComillas));
			output.WriteLine(String.Format("    <xsd:element name={0}root{0} msdata:IsDataSet={0}true{0}>", strComillas));
			output.WriteLine(String.Format("      <xsd:complexType>", strComillas));
			output.WriteLine(String.Format("        <xsd:choice maxOccurs={0}unbounded{0}>", strComillas));
			output.WriteLine(String.Format("          <xsd:element name={0}metadata{0}>", strComillas));
			output.WriteLine(String.Format("            <xsd:complexType>", strComillas));
			output.WriteLine(String.Format("              <xsd:sequence>", strComillas));
			output.WriteLine(String.Format("                <xsd:element name={0}value{0} type={0}xsd:string{0} minOccurs={0}0{0} />", strComillas));
			output.WriteLine(String.Format("              </xsd:sequence>", strComillas));
			output.WriteLine(String.Format("              <xsd:attribute name={0}name{0} use={0}required{0} type={0}xsd:string{0} />", strComillas));
			output.WriteLine(String.Format("              <xsd:attribute name={0}type{0} type={0}xsd:string{0} />", strComillas));
			output.WriteLine(String.Format("              <xsd:attribute name={0}mimetype{0} type={0}xsd:string{0} />", strComillas));
			output.WriteLine(String.Format("              <xsd:attribute ref={0}xml:space{0} />", strComillas));
			output.WriteLine(String.Format("            </xsd:complexType>", strComillas));
			output.WriteLine(String.Format("          </xsd:element>", strComillas));
			output.WriteLine(String.Format("          <xsd:element name={0}assembly{0}>", strComillas));
			output.WriteLine(String.Format("            <xsd:complexType>", strComillas));
			output.WriteLine(String.Format("              <xsd:attribute name={0}alias{0} type={0}xsd:string{0} />", strComillas));
			output.WriteLine(String.Format("              <xsd:attribute name={0}name{0} type={0}xsd:string{0} />", strComillas));
			output.WriteLine(String.Format("            </xsd:complexType>", strComillas));
			output.WriteLine(String.Format("          </xsd:element>", strComillas));
			output.WriteLine(String.Format("          <xsd:element name={0}data{0}>", strComillas));
			output.WriteLine(String.Format("            <xsd:complexType>", strComillas));
			output.WriteLine(String.Format("              <xsd:sequence>", strComillas));
			output.WriteLine(String.Format("                <xsd:element name={0}value{0} type={0}xsd:string{0} minOccurs={0}0{0} msdata:Ordinal={0}1{0} />", strComillas));
			output.WriteLine(String.Format("                <xsd:element name={0}comment{0} type={0}xsd:string{0} minOccurs={0}0{0} msdata:Ordinal={0}2{0} />", strComillas));
			output.WriteLine(String.Format("              </xsd:sequence>", strComillas));
			output.WriteLine(String.Format("              <xsd:attribute name={0}name{0} type={0}xsd:string{0} use={0}required{0} msdata:Ordinal={0}1{0} />", strComillas));
			output.WriteLine(String.Format("              <xsd:attribute name={0}type{0} type={0}xsd:string{0} msdata:Ordinal={0}3{0} />", strComillas));
			output.WriteLine(String.Format("              <xsd:attribute name={0}mimetype{0} type={0}xsd:string{0} msdata:Ordinal={0}4{0} />", strComillas));
			output.WriteLine(String.Format("              <xsd:attribute ref={0}xml:space{0} />", strComillas));
			output.WriteLine(String.Format("            </xsd:complexType>", strComillas));
			output.WriteLine(String.Format("          </xsd:element>", strComillas));
			output.WriteLine(String.Format("          <xsd:element name={0}resheader{0}>", strComillas));
			output.WriteLine(String.Format("            <xsd:complexType>", strComillas));
			output.WriteLine(String.Format("              <xsd:sequence>", strComillas));
			output.WriteLine(String.Format("                <xsd:element name={0}value{0} type={0}xsd:string{0} minOccurs={0}0{0} msdata:Ordinal={0}1{0} />", strComillas));
			output.WriteLine(String.Format("              </xsd:sequence>", strComillas));
			output.WriteLine(String.Format("              <xsd:attribute name={0}name{0} type={0}xsd:string{0} use={0}required{0} />", strComillas));
			output.WriteLine(String.Format("            </xsd:complexType>", strComillas));
			output.WriteLine(String.Format("          </xsd:element>", strComillas));
			output.WriteLine(String.Format("        </xsd:choice>", strComillas));
			output.WriteLine(String.Format("      </xsd:complexType>", strComillas));
			output.WriteLine(String.Format("    </xsd:element>", strComillas));
			output.WriteLine(String.Format("  </xsd:schema>", strComillas));
			output.WriteLine(String.Format("  <resheader name={0}resmimetype{0}>", strComillas));
			output.WriteLine(String.Format("    <value>text/microsoft-resx</value>", strComillas));
			output.WriteLine(String.Format("  </resheader>", strComillas));
			output.WriteLine(String.Format("  <resheader name={0}version{0}>", strComillas));
			output.WriteLine(String.Format("    <value>2.0</value>", strComillas));
			output.WriteLine(String.Format("  </resheader>", strComillas));
			output.WriteLine(String.Format("  <resheader name={0}reader{0}>", strComillas));
			output.WriteLine(String.Format("    <value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>", strComillas));
			output.WriteLine(String.Format("  </resheader>", strComillas));
			output.WriteLine(String.Format("  <resheader name={0}writer{0}>", strComillas));
			output.WriteLine(String.Format("    <value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>", strComillas));
			output.WriteLine(String.Format("  </resheader>", strComillas));

			//Guardamos los datos de los literales
			if(aIDLiterals != null && aIDLiterals.Count > 0)
			{
				foreach(string idLit in aIDLiterals)
				{
					output.WriteLine(String.Format("\t<data name={0}{1}{0} xml:space={0}preserve{0}>", strComillas, System.Security.SecurityElement.Escape(idLit)));
					output.WriteLine(String.Format("\t\t<value>{0}</value>", System.Security.SecurityElement.Escape(dicc.Literal(idLit))));
					output.WriteLine("\t</data>");
				}
			}
			output.WriteLine(String.Format("</root>", strComillas));
			output.Close();
			return true;
		}

		#endregion
	}
}
