#region Using Directives

using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

#endregion

/// <summary>
/// IOF Namespace
/// </summary>
/// <remarks>This namespace contains all the classes used to manage resources from a resource file</remarks>
namespace fenvavik.utils.IOF {
	/// <summary>
	/// ObjectXMLSerializer class allows the transport of an object in memory in a XML file
	/// </summary>
	/// <remarks>
	/// ObjectXMLSerializer allows:
	/// - Serialize an object to a XML file (SaveToDocumentFormat)
	/// - Serialize an object to a Binary file (SaveToBinaryFormat) 
	/// - Deserialize an object from a XML file (LoadFromDocumentFormat)
	/// - Deserialize an object from a Binary file (LoadFromBinaryFormat)
	/// 
	/// Please check each Class file to compile if the file must be deserialize or serialize. For example, 
	/// the class OrderData is based on a XML file, so if you save the object as a Binary, when you want 
	/// to deserialize it as a OrderData, it won't load
	/// </remarks>
	public class ObjectXMLSerializer{
		#region Constructor

		/// <summary>
		/// Basic constructor
		/// </summary>
		public ObjectXMLSerializer(){}

		#endregion

		#region Deserialization Methods
		/// <summary>
		/// Function that load the XML file and transformed into the equivalent Object using Attributes, this function
		/// assumes that the file is a XML formatted file
		/// </summary>
		/// <param name="ObjectToLoad">Object passed to check the type and returned updated</param>
		/// <param name="XMLFilePathName">XML File path and name</param>
		/// <returns>The Object updated from the file</returns>
		public virtual object Load( 
			object ObjectToLoad,
			string XMLFilePathName){		
			// ObjectToLoad only supplies the type for the XmlSerializer and must not be null. The
			// caller gets a new instance back; the argument itself is not filled in.
			ObjectToLoad = this.LoadFromDocumentFormat(ObjectToLoad,XMLFilePathName,null);			
			return ObjectToLoad;
		}
		
		public virtual object Load(
			object ObjectToLoad,
			Stream XMLStream){
			// Reads XML from the current position of XMLStream.
			ObjectToLoad = this.LoadFromDocumentFormat(ObjectToLoad, XMLStream);
			return ObjectToLoad;
		}

		public virtual object LoadFromString(
			object ObjectToLoad,
			string XMLFileStream){
			// XMLFileStream holds the XML text itself, not a file path, because it is read through
			// a StringReader.
			ObjectToLoad = this.LoadFromDocumentFormat(ObjectToLoad, XMLFileStream);
			return ObjectToLoad;
		}
				

		/// <summary>
		/// Function that load the XML file and transformed into the equivalent Object using Attributes
		/// </summary>
		/// <param name="ObjectToLoad">Object passed to check the type and returned updated</param>
		/// <param name="XMLFilePathName">XML File path and name</param>
		/// <param name="SerializedFormat">The serialized format type could be Document (XML) or Binary</param>
		/// <returns>The Object updated from the file</returns>
		public virtual object Load( 
			object ObjectToLoad,
			string XMLFilePathName,
			SerializedFormatType SerializedFormat){		
			// Any enum value other than Binary falls back to the XML format.
			switch(SerializedFormat){
				case SerializedFormatType.Document:
					ObjectToLoad = this.LoadFromDocumentFormat(ObjectToLoad,XMLFilePathName,null);
					break;
				case SerializedFormatType.Binary:
					ObjectToLoad = this.LoadFromBinaryFormat(ObjectToLoad,XMLFilePathName,null);
					break;
				default:
					ObjectToLoad = this.LoadFromDocumentFormat(ObjectToLoad,XMLFilePathName,null);
					break;
			}		
			return ObjectToLoad;
		}

		public virtual object Load(
			object ObjectToLoad, 
			string XMLFilePathName,
			SerializedFormatType SerializedFormat,
			IsolatedStorageFile isolatedStorageFolder){
			// With a null isolatedStorageFolder this behaves like the overload without it and uses
			// the normal file system.
			switch(SerializedFormat){
				case SerializedFormatType.Document:
					ObjectToLoad = this.LoadFromDocumentFormat(ObjectToLoad,XMLFilePathName,isolatedStorageFolder);
					break;
				case SerializedFormatType.Binary:
					ObjectToLoad = this.LoadFromBinaryFormat(ObjectToLoad,XMLFilePathName,isolatedStorageFolder);
					break;
				default:
					ObjectToLoad = this.LoadFromDocumentFormat(ObjectToLoad,XMLFilePathName,isolatedStorageFolder);
					break;
			}		
			return ObjectToLoad;
		}
        public virtual object Load(
            object ObjectToLoad,
            string XMLFilePathName,
            IsolatedStorageFile isolatedStorageFolder
            )
        {
            ObjectToLoad = this.LoadFromDocumentFormat(ObjectToLoad, XMLFilePathName, isolatedStorageFolder);

			return (ObjectToLoad);
        }

		/// <summary>
		/// The formatter takes the type from the file itself, so ObjectToLoad is not consulted and
		/// the caller casts the result.
		/// </summary>
		private object LoadFromBinaryFormat(object ObjectToLoad,string XMLFilePathName,IsolatedStorageFile isolatedStorageFolder){
			FileStream file = null;			
			try{
				BinaryFormatter formatter = new BinaryFormatter();
				if (isolatedStorageFolder == null){
					// FileMode.Open throws if the file does not exist. In that case file stays
					// null and the finally block skips Close.
					file = new FileStream(XMLFilePathName,FileMode.Open);
				}else{
					file = new IsolatedStorageFileStream(XMLFilePathName,FileMode.Open,isolatedStorageFolder);
				}
				return formatter.Deserialize(file);
			}finally{
				if (file != null){
					file.Close();
				}
			}				
		}


		private object LoadFromDocumentFormat(object ObjectToLoad,string XMLFilePathName,IsolatedStorageFile isolatedStorageFolder){
			TextReader textReader = null;
			try{
				// GetType throws on a null ObjectToLoad before any file is opened.
				Type type = ObjectToLoad.GetType();
				XmlSerializer serializer = new XmlSerializer(type);
				if (isolatedStorageFolder == null){
					textReader = new StreamReader(XMLFilePathName);
				}else{
					// Closing the reader in the finally block also closes this isolated storage
					// stream.
					textReader = new StreamReader(new IsolatedStorageFileStream(XMLFilePathName,FileMode.Open,isolatedStorageFolder));;
				}
				
				ObjectToLoad = serializer.Deserialize(textReader);
			}finally{
				if (textReader != null){
					textReader.Close();
				}
			}
			return ObjectToLoad;
		}


		private object LoadFromDocumentFormat(object ObjectToLoad, Stream XMLStream){
			TextReader textReader = null;
			try{
				Type type = ObjectToLoad.GetType();
				XmlSerializer serializer = new XmlSerializer(type);
				// Closing the reader also closes XMLStream, so the caller cannot read from it
				// after this call.
				textReader = new StreamReader(XMLStream);
				ObjectToLoad = serializer.Deserialize(textReader);
			}finally{
				if (textReader != null){
					textReader.Close();
				}
			}
			return ObjectToLoad;
		}

		private object LoadFromDocumentFormat(object ObjectToLoad, string XMLFileStream){
			TextReader textReader = null;
			try{
				Type type = ObjectToLoad.GetType();
				XmlSerializer serializer = new XmlSerializer(type);
				// A StringReader needs no file, but malformed XML still throws from Deserialize.
				textReader = new StringReader(XMLFileStream);
				ObjectToLoad = serializer.Deserialize(textReader);
			}finally{
				if (textReader != null){
					textReader.Close();
				}
			}
			return ObjectToLoad;
		}
#endregion

		#region Serialization Methods
		/// <summary>
		/// Function that save an Object outside the Application domain into a XML file with Attributes
		/// This function assumes that the file is a XML formatted file
		/// </summary>
		/// <param name="ObjectToSave">The data to save</param>
		/// <param name="XMLFilePathName">The file path and name where the data will be stored</param>
		/// <returns>True if is saved otherwise false</returns>
		public virtual bool Save(
			object ObjectToSave,
			string XMLFilePathName){
          // This never returns false. A failure surfaces as an exception, because SavedSucceeded
          // only becomes true after Serialize and no exception is caught.
          bool         SavedProcess = false;
		    // Save the file to document format        
            SavedProcess = this.SaveToDocumentFormat(ObjectToSave,XMLFilePathName,null); 
          return (SavedProcess);
        }

		public virtual bool Save(
			object ObjectToSave,
			System.IO.Stream XMLStream){
			bool SavedProcess = false;
			SavedProcess = this.SaveToDocumentFormat(ObjectToSave,XMLStream);
			return (SavedProcess);
		}

		/// <summary>
		/// Function that save an Object outside the Application domain into a XML file with Attributes
		/// </summary>
		/// <param name="ObjectToSave">The data to save</param>
		/// <param name="XMLFilePathName">The file path and name where the data will be stored</param>
		/// <param name="SerializedFormat">The serialized format type could be Document (XML) or Binary</param>
		/// <returns>True if is saved otherwise false</returns>
		public virtual bool Save(
			object ObjectToSave,
			string XMLFilePathName,
			SerializedFormatType SerializedFormat){
            bool         SavedProcess = false;
			switch(SerializedFormat){
				case SerializedFormatType.Document:
					SavedProcess = this.SaveToDocumentFormat(ObjectToSave,XMLFilePathName,null); 
					break;
				case SerializedFormatType.Binary:
					SavedProcess = this.SaveToBinaryFormat(ObjectToSave,XMLFilePathName,null); 
					break;
				default:
					SavedProcess = this.SaveToDocumentFormat(ObjectToSave,XMLFilePathName,null); 
					break;
			}		
            return (SavedProcess);
		}

		public virtual bool Save(
			object ObjectToSave,
			string XMLFilePathName,
			SerializedFormatType SerializedFormat,
			IsolatedStorageFile isolatedStorageFolder){
			bool SavedProcess = false;
			switch(SerializedFormat){
				case SerializedFormatType.Document:
					SavedProcess = this.SaveToDocumentFormat(ObjectToSave,XMLFilePathName,isolatedStorageFolder); 
					break;
				case SerializedFormatType.Binary:
					SavedProcess = this.SaveToBinaryFormat(ObjectToSave,XMLFilePathName,isolatedStorageFolder); 
					break;
				default:
					SavedProcess = this.SaveToDocumentFormat(ObjectToSave,XMLFilePathName,isolatedStorageFolder); 
					break;
			}		
			return (SavedProcess);
		}

		public virtual bool Save(
			object ObjectToSave,
			string XMLFilePathName,
			IsolatedStorageFile isolatedStorageFolder
            ){
            bool SavedProcess = false;
            SavedProcess = this.SaveToDocumentFormat(ObjectToSave, XMLFilePathName, isolatedStorageFolder);
            return (SavedProcess);
		}

        private bool SaveToDocumentFormat(object ObjectToSave, string XMLFilePathName, IsolatedStorageFile isolatedStorageFolder)
		{
			TextWriter textWriter = null;
            bool       SavedSucceeded = false;
			try{
				Type type = ObjectToSave.GetType();
                XmlSerializer serializer = new XmlSerializer(type);
				if (isolatedStorageFolder == null){
					// The StreamWriter overwrites an existing file instead of appending.
					textWriter = new StreamWriter(XMLFilePathName);
				}else{
					// FileMode.Create truncates an existing file in the isolated store.
					textWriter = new StreamWriter(new IsolatedStorageFileStream(XMLFilePathName,FileMode.Create,isolatedStorageFolder));
				}
				
                serializer.Serialize(textWriter, ObjectToSave);
                SavedSucceeded = true;
			}			
			finally{
				if (textWriter != null){
					// Close flushes the buffered text. Without it the written XML could be
					// incomplete.
					textWriter.Close();
				}
			}

            return (SavedSucceeded);
		}


		private bool SaveToDocumentFormat(object ObjectToSave, Stream XMLStream){
			TextWriter textWriter = null;
			bool SavedSucceeded = false;
			try{
				Type type = ObjectToSave.GetType();
				XmlSerializer serializer = new XmlSerializer(type);
				// Closing the writer flushes it and also closes XMLStream, so the caller cannot
				// write to the stream afterwards.
				textWriter = new StreamWriter(XMLStream);
				serializer.Serialize(textWriter,ObjectToSave);
				SavedSucceeded = true;
			}			
			finally{
				if (textWriter != null){
					textWriter.Close();
				}
			}
			return (SavedSucceeded);
		}


		private bool SaveToBinaryFormat(object ObjectToSave, string XMLFilePathName,IsolatedStorageFile isolatedStorageFolder){
			FileStream file = null;
			bool SavedSucceeded = false;
			try{
				BinaryFormatter formatter = new BinaryFormatter();
				if (isolatedStorageFolder == null){
					// FileMode.Create replaces any existing file.
					file = new FileStream(XMLFilePathName,FileMode.Create);
				}else{
					file = new IsolatedStorageFileStream(XMLFilePathName,FileMode.Create,isolatedStorageFolder);
				}
				formatter.Serialize(file, ObjectToSave);
				SavedSucceeded = true;
			}finally{
				if (file != null){
					file.Close();
				}
			}
			return (SavedSucceeded);
		}


		#endregion

	}
}
