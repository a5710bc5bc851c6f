using System;
using System.Collections;
using System.IO;
using System.Xml;
namespace fenvavik.utils.MultiLanguage
{
    /// <summary>
    /// Esta clase genera el Diccionario en base a los xml generados por Flash
    /// 
    /// ESTRUCTURA DE FLASH
    /// Un xml por cada lenguaje con la estructura xliff y con los propios datos de la traducción.
    /// 
    /// Nota: Por defecto, el defaultcodelang es 'en'
    /// 
    /// </summary>
    public class DiccionarioFlash
	{
		/// <summary>
		/// Método que parsea los documentos xml flash de los diferentes lenguajes 
		/// devolviendo el ojeto diccionario
		/// </summary>
		/// <param name="pathFolder">ruta raiz donde se guardan los documentos xml de los idiomas</param>
		/// <returns>Devuelve el objeto del diccionario</returns>
		public static Diccionario Parse(string pathFolder)
		{
			Diccionario dicc = null;
			Hashtable htLenguajes = new Hashtable();
			// Union of the text ids of all languages; only the keys are used, the values are
			// placeholders.
			Hashtable htTextosLngEn= new Hashtable();

			Hashtable htTextosLng = null;

			string strLang = "";
			string[] aDirLenguajes = null;

			if(!Directory.Exists(pathFolder))
			{
				throw new Exception(string.Format("No found directory {0}",pathFolder));
			}

			// Matches any file with an underscore in its name that ends in ".xml".
			aDirLenguajes = Directory.GetFiles(pathFolder,"*_*.xml");

			if(aDirLenguajes == null || aDirLenguajes.Length == 0)
			{
				throw new Exception(string.Format("Directory without {0} files ",pathFolder));
			}


			for(int i = 0;i < aDirLenguajes.Length;i++)
			{
				strLang = System.IO.Path.GetFileNameWithoutExtension(aDirLenguajes[i]);
				// The language is the text after the last underscore, e.g. "menu_es.xml" gives
				// "es" and "app_main_zh-CN.xml" gives "zh-CN".
				strLang = strLang.Substring (strLang.LastIndexOf("_")+1 );

				htTextosLng = LoadFile(aDirLenguajes[i]);
				if(htTextosLng != null)
				{
					// Files of several prefixes for one language join in one table; the first
					// file read keeps a repeated text.
					if(htLenguajes.ContainsKey(strLang))
						foreach(DictionaryEntry e in (Hashtable)htLenguajes[strLang])
							htTextosLng[e.Key] = e.Value;
					htLenguajes[strLang] = htTextosLng;
					if(htTextosLng.Keys.Count >0)
					{
						foreach(string key in htTextosLng.Keys)
						{
							if(!htTextosLngEn.ContainsKey(key))
							{
								htTextosLngEn.Add(key,"undefined");
							}
						}
					}
				}
			}

			//generamos el diccionario
			if(htLenguajes.Count >0)
			{
				dicc = new Diccionario();
				ArrayList aLenguajes = new ArrayList();
				ArrayList lstLiterales = new ArrayList();
				foreach(string key in htLenguajes.Keys)
				{
					LanguageDescription ll = new LanguageDescription(key,key);
					aLenguajes.Add(ll);
				}
				dicc.AvailableLanguages = (LanguageDescription[]) aLenguajes.ToArray(typeof (LanguageDescription));
				if(htTextosLngEn.Keys.Count >0)
				{
					foreach(string key in htTextosLngEn.Keys)
					{
						Literal l = new Literal();
						//lectura inicial
						l.ID = key;
						ArrayList lstEquivalencias = new ArrayList();
						// Every literal gets one equivalence per loaded language, "undefined"
						// where that language lacks the id.
						foreach(string keylng in htLenguajes.Keys)
						{
							if(htLenguajes.ContainsKey(keylng))
							{
								Equivalencia eq = new Equivalencia();
								eq.LangCode = keylng;
								if (((Hashtable) htLenguajes[keylng]).ContainsKey(key))
								{
									eq.Valor = ((Hashtable) htLenguajes[keylng])[key].ToString();
								}
								else
								{
									eq.Valor = "undefined";										
								}
								lstEquivalencias.Add(eq);
							}
						}
						l.Equivalencias = lstEquivalencias;
						lstLiterales.Add(l);
					}
					dicc.Literals = lstLiterales;

				}
				// "en" is the default even when no "en" file was read.
				dicc.DefaultLangCode = "en";
			}

			// Null when no file could be read; a missing folder, or one with no matching file,
			// throws instead.
			return dicc;
		}

		/// <summary>
		/// Función que parsea un diccionario de flash al de siempre
		/// </summary>
		/// <param name="folder"></param>
		/// <param name="filename"></param>
		/// <returns></returns>
		public static bool ParseToXML(string folder,string filename)
		{
			Diccionario dicc = null;
			dicc =  Parse(folder);
			// False only when Parse gives null; Parse throws when the folder is missing or has no
			// matching files.
			if(dicc != null)
			{
				if(!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(filename))))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
				}
				dicc.Save(filename);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Método estático que genera el xml equivalente del diccionario for el formato flash
		/// Crea una estructura de carpetas una carpeta por lenguaje
		/// </summary>
		/// <param name="dicc">Diccionario origen</param>
		/// <param name="pathFolder">ruta de las carpetas de traducción for flash</param>
		/// <param name="prefixname">Prefijo del nombre de fichero</param>
		/// <returns></returns>
		public static bool GenerateXML(Diccionario dicc,string pathFolder,string prefixname)
		{
			ArrayList aIDLiterals = new ArrayList();

			if(!Directory.Exists(pathFolder))
			{
				if(Directory.CreateDirectory(pathFolder) == null)
				{
					return false;
				}
			}

			foreach(Literal l in dicc.Literals)
			{
				aIDLiterals.Add(l.ID);
			}
			foreach(LanguageDescription l in dicc.AvailableLanguages)
			{
				if(!Directory.Exists(Path.Combine(pathFolder,l.langCode)))
				{
					Directory.CreateDirectory(Path.Combine(pathFolder,l.langCode));					
				}
				
				// SetLang changes the selected language of dicc itself, which is left on the last
				// language when this returns.
				dicc.SetLang(l.langCode);
				// E.g. prefix "menu" and language "es" give pathFolder\es\menu_es.xml.
				SaveXMLFlash(dicc,l.langCode,	prefixname,Path.Combine(Path.Combine(pathFolder,l.langCode),string.Format("{0}_{1}.xml",prefixname,l.langCode)),aIDLiterals);
			}
			return true;
		}

		private static bool SaveXMLFlash(Diccionario dicc,string langCode,string prefix,string filepath,ArrayList aIDLiterals)
		{
			int i =1;
			char c = '"';
			// An existing file is overwritten; StreamWriter's default UTF-8 matches the declared
			// encoding.
			StreamWriter fWriter= new StreamWriter(filepath);
			// hacemos el volcado de cabecera
			fWriter.WriteLine(string.Format("<?xml version={0}1.0{0} encoding={0}UTF-8{0}?>",c) + System.Environment.NewLine);
			fWriter.WriteLine(string.Format("<xliff version={1}1.0{1} xml:lang={1}{0}{1}>",langCode,c)+ System.Environment.NewLine);
			fWriter.WriteLine(string.Format("\u003Cfile datatype={1}plaintext{1} original={1}{0}.fla{1} source-language={1}{2}{1}>",prefix,c,langCode.ToUpper()));
			fWriter.WriteLine(string.Format("<header></header>"));
			fWriter.WriteLine(string.Format("<body>"));

			foreach(string id in aIDLiterals)
			{
				// Ids count from 1 in list order with at least three digits, e.g. 1 gives "001"
				// and 1000 gives "1000". The literal ID goes in resname, the key LoadFile reads
				// back.
				fWriter.WriteLine(string.Format("<trans-unit id={2}{0}{2} resname={2}{1}{2}>",i.ToString("D3"),System.Security.SecurityElement.Escape(id),c));
				// Escape turns <, >, &, " and ' into entities. A language without the text writes
				// "undefined".
				fWriter.WriteLine(string.Format("<source>{0}</source>",System.Security.SecurityElement.Escape(dicc.Literal(id))));
				fWriter.WriteLine(string.Format("</trans-unit>"));
				i++;
			}

			fWriter.WriteLine(string.Format("</body>"));

			fWriter.WriteLine(string.Format("\x3c/file>"));
			fWriter.WriteLine(string.Format("</xliff>"));
			fWriter.Close();
			return true;
		}

		/// <summary>
		/// Método estático que genera la estructura de archivos de traducción for el formato de traducción de flash
		/// a partir de un diccionario xml de fenvavik
		/// Crea una estructura de carpetas una carpeta por lenguaje
		/// </summary>
		/// <param name="fileName">Ruta de un diccionario de Fenvavik</param>
		/// <param name="pathFolder">ruta de las carpetas de traducción for flash</param>
		/// <param name="prefixname">Prefijo del nombre de fichero</param>
		/// <returns></returns>
		public static bool GenerateXML(string fileName,string pathFolder,string prefixname)
		{
			Diccionario dicc = new Diccionario();
			if(!File.Exists(fileName))
			{
				return false;
			}
			dicc.Load(fileName);

			return GenerateXML(dicc,pathFolder,prefixname);
		}

		private static Hashtable LoadFile(string file)
		{
			Hashtable ht = null;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			string strResname = "";
			try
			{
				doc.Load(file);
				ht = new Hashtable();
				// Fixed walk: declaration, xliff root, file, header, then its next sibling body.
				// Any other layout reaches the wrong node or throws, and the catch then drops the
				// file.
				XmlNode _node = doc.FirstChild;
				_node = _node.NextSibling;
				_node = _node.FirstChild;
				_node = _node.FirstChild;
				_node = _node.NextSibling;
				if(_node != null && _node.ChildNodes != null &&  _node.ChildNodes.Count > 0)
				{
					
					foreach(XmlNode n in _node.ChildNodes)
					{
						strResname = "";
						if(n.Name == "trans-unit")
						{
							// A trans-unit without resname throws and drops the whole file. For a
							// repeated resname the first is kept. The value is the trans-unit's
							// whole InnerText.
							strResname = n.Attributes["resname"].Value;
							if(!ht.ContainsKey(strResname))
							{
								ht.Add(strResname,n.InnerText);
							}
						}
					}
				}

			}
			catch
			{
				// A file that fails to read gives no table, so its language is left out.
				ht = null;
			}
			return ht;
		}


		/// <summary>
		/// Generar diccionario en base a directorios de flash
		/// </summary>
		/// <param name="pathFolderFlash"></param>
		/// <param name="prefix"></param>
		/// <param name="pathFolderDiccionario"></param>
		/// <param name="fileNameDiccionario"></param>
		/// <returns></returns>
		public static bool GenerateDiccionario(string pathFolderFlash,string prefix,string pathFolderDiccionario,string fileNameDiccionario)
		{
			Diccionario dicc = null;
			// The destination folder is created before the dictionary is generated, so it can
			// exist even when this returns false.
			if(!Directory.Exists(pathFolderDiccionario))
			{
				if(Directory.CreateDirectory(pathFolderDiccionario) == null)
				{
					return false;
				}
			}
			dicc  = GenerateDiccionario(pathFolderFlash,prefix);
			if(dicc == null)
			{
				return false;
			}

			dicc.Save(Path.Combine(pathFolderDiccionario,fileNameDiccionario));
			return true;
		}
		/// <summary>
		/// GGenerar Diccionario en base a carpetas de diccionario de flash
		/// </summary>
		/// <param name="pathFolderFlash"></param>
		/// <param name="prefix"></param>
		/// <returns></returns>
		public static Diccionario GenerateDiccionario(string pathFolderFlash,string prefix)
		{
			try
			{
				Diccionario dicc = null;
				string file = "";
				string[] aFichLengFlash = null;
				string[] aDirLenguajes = null;
				string strLang = "";
				Hashtable htLenguajes = new Hashtable();
				Hashtable htTextosLngEn= new Hashtable();
				Hashtable htTextosLng = null;

				//CARGA DE CARPETAS
				if(!Directory.Exists(pathFolderFlash))
				{
					return null;
				}
				aDirLenguajes = Directory.GetDirectories(pathFolderFlash);
				if(aDirLenguajes == null || aDirLenguajes.Length == 0)
				{
					return null;
				}
				foreach(string directory in aDirLenguajes)
				{
					strLang = Path.GetFileName(directory);
					// Each subfolder name is taken as the language, and only a file named exactly
					// "{prefix}_{lang}.xml" in it is read, e.g. folder "es" with prefix "menu"
					// reads es\menu_es.xml.
					file = string.Format("{0}_{1}.xml",prefix,strLang);
					aFichLengFlash = Directory.GetFiles(directory,file);
					if(aFichLengFlash != null && aFichLengFlash.Length ==1)
					{
						htTextosLng = LoadFile(aFichLengFlash[0]);
						if(htTextosLng != null)
						{
							htLenguajes.Add(strLang,htTextosLng);
							if(htTextosLng.Keys.Count >0)
							{
								foreach(string key in htTextosLng.Keys)
								{
									if(!htTextosLngEn.ContainsKey(key))
									{
										htTextosLngEn.Add(key,"undefined");
									}
								}
							}
						}
					}
				}

				//GENERACION DE DICCIONARIO
				if(htLenguajes.Count >0)
				{
					dicc = new Diccionario();
					ArrayList aLenguajes = new ArrayList();
					ArrayList lstLiterales = new ArrayList();
					foreach(string key in htLenguajes.Keys)
					{
						LanguageDescription ll = new LanguageDescription(key,key);
						aLenguajes.Add(ll);
					}
					dicc.AvailableLanguages = (LanguageDescription[]) aLenguajes.ToArray(typeof (LanguageDescription));
					if(htTextosLngEn.Keys.Count >0)
					{
						foreach(string key in htTextosLngEn.Keys)
						{
							Literal l = new Literal();
							//lectura inicial
							l.ID = key;
							ArrayList lstEquivalencias = new ArrayList();
							foreach(string keylng in htLenguajes.Keys)
							{
								if(htLenguajes.ContainsKey(keylng))
								{
									Equivalencia eq = new Equivalencia();
									eq.LangCode = keylng;
									if (((Hashtable) htLenguajes[keylng]).ContainsKey(key))
									{
										eq.Valor = ((Hashtable) htLenguajes[keylng])[key].ToString();
									}
									else
									{
										eq.Valor = "undefined";										
									}
									lstEquivalencias.Add(eq);
								}
							}
							l.Equivalencias = lstEquivalencias;
							lstLiterales.Add(l);
						}
						dicc.Literals = lstLiterales;

					}
					dicc.DefaultLangCode = "en";
				}
				return dicc;
			}
			catch
			{
				// Any exception gives null instead of throwing.
				return null;
			}
		}

		/// <summary>
		/// generar ficheros for para flash en base a un diccomario xml
		/// </summary>
		/// <param name="dicc"></param>
		/// <param name="pathFolder"></param>
		/// <param name="prefixname"></param>
		/// <returns></returns>
		public static bool GenerateteXMlFlash(Diccionario dicc,string pathFolder,string prefixname)
		{
			string pathFolderFlashLang = "";
			string pathFileFlash = "";
			ArrayList aIDLiterals = new ArrayList();

			if(dicc == null)
			{
				return false;
			}


			if(!Directory.Exists(pathFolder))
			{
				if(Directory.CreateDirectory(pathFolder) == null)
				{
					return false;
				}
			}

			foreach(Literal l in dicc.Literals)
			{
				aIDLiterals.Add(l.ID);
			}

			foreach(LanguageDescription l in dicc.AvailableLanguages)
			{
				dicc.SetLang(l.langCode);
				pathFolderFlashLang = Path.Combine(pathFolder,l.langCode);
				//CREA Ó COMPRUEBA LA CARPETA DEL IDIOMA 
				if(!Directory.Exists(pathFolderFlashLang))
				{
					if(Directory.CreateDirectory(pathFolderFlashLang) == null)
					{
						return false;
					}
				}

				pathFileFlash = Path.Combine(pathFolderFlashLang,string.Format("{0}_{1}.xml",prefixname,l.langCode));
				if(File.Exists(pathFileFlash))
				{
					// An existing file is deleted first. If it is still there the method returns
					// false, leaving files already written for earlier languages in place.
					File.Delete(pathFileFlash);
					if(File.Exists(pathFileFlash))
					{
						return false;
					}
				}
				SaveXMLFlash(dicc,l.langCode,	prefixname,pathFileFlash	,aIDLiterals);

			}
			return true;
		}

		/// <summary>
		/// generar ficheros for para flash en base a un diccionario xml en documento
		/// </summary>
		/// <param name="pathFileDiccionario"></param>
		/// <param name="pathFolder"></param>
		/// <param name="prefixname"></param>
		/// <returns></returns>
		public static bool GenerateteXMlFlash(string pathFileDiccionario,string pathFolder,string prefixname)
		{
			Diccionario dicc = new Diccionario();
			if(!File.Exists(pathFileDiccionario))
			{
				return false;
			}
			// A malformed file throws from Load; false means only that the file does not exist.
			dicc.Load(pathFileDiccionario);

			return GenerateteXMlFlash(dicc,pathFolder,prefixname);

			
		}
	}
}
