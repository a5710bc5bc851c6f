/*
 * Describes one image of an order for XML serialization and copies its file between encrypted and
 * plain form. The instance methods build the source and destination paths from ImageID through
 * CombineInside, which rejects names that resolve outside the given directory. They then stream
 * the whole file through IOF2CryptStream in one read; CopiaYEncripta passes this work to
 * EncriptaFoto. The static methods take paths directly: two decrypt a file in place and report
 * failure through a return value and a message, one decrypts into a new file, and one encrypts
 * into a new file. The remaining members are plain values mapped to XML elements.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using fenvavik.utils.IOF2;
namespace fenvavik.utils.IOF {
	[XmlRoot("Frame",Namespace="", IsNullable=false)]
	public class Frame {
		private uint		frameNumber;
		private string		imageID			= null;
		private string		imageName		= null;
		private bool		imageEncrypted;
		private string		crc32			= null;
		private long		fileSize;
		/// <summary>
		/// The constructor does not touch this field, so it starts as an empty string rather than
		/// null.
		/// </summary>
		private string 		originalPath	= "";
		private int			mediaNum = 1;
		private bool		bAutoEnhance = false;

		public Frame(){
			frameNumber			= 0;
			imageID				= "";
			imageName			= "";
			imageEncrypted		= false;
			crc32				= "";
			// -1 is the starting value, and the FileSize setter accepts it so that it can be
			// assigned again.
			fileSize			= -1;
		}

		/// <summary>
		/// Decrypts the image named by ImageID from the source directory into a file of the same
		/// name in the destination directory. FileMode.CreateNew makes the open fail when that file
		/// already exists, so an existing copy is never overwritten. Any failure is traced with
		/// both paths and then rethrown unchanged.
		/// </summary>
		public void CopiaYDesencripta( string directorioOrigenImagen, string directorioDestino,string password )
		{
			string	origen		= "";
			string  destino		= "";

			BinaryWriter writer = null;
			FileStream stream = null;
			BinaryReader reader = null;
			FileStream inputFile = null;
			IOF2CryptStream iof2 = null;
			try
			{
				origen  		= CombineInside( directorioOrigenImagen, ImageID );
				destino 		= CombineInside( directorioDestino, ImageID );

				FileInfo ofi = new FileInfo( origen );
				// The encrypted file's length is the upper bound for the read. ReadBytes returns
				// fewer bytes if the decrypted data ends first, and only the bytes it returns are
				// written.
				int count    = (int)ofi.Length;

				stream      = File.Open( destino, FileMode.CreateNew, FileAccess.Write, FileShare.None );
				writer      = new BinaryWriter( stream, System.Text.Encoding.Default );

				inputFile   = File.Open( origen, FileMode.Open, FileAccess.Read, FileShare.Read );
				iof2        = new IOF2CryptStream( inputFile, password );
				reader      = new BinaryReader( iof2, System.Text.Encoding.Default );
				writer.Write( reader.ReadBytes( count ) );
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("¡ERROR! CopiaYDesencripta. Origen {0} Destino: {1} Motivo: {2}",origen, destino, e.ToString()));
				throw;
			}
			finally
			{
				// The readers are closed before their underlying file, and before the writer,
				// so a failing flush of the written file leaves none of them open. The writer is
				// flushed and closed before its stream.
				if(reader != null)
					reader.Close();
				if(iof2 != null)
					iof2.Close();
				if(inputFile != null)
					inputFile.Close();
				if(writer != null)
				{
					writer.Flush();
					writer.Close();
				}
				if(stream != null)
					stream.Close();
			}
		}

		public void CopiaYEncripta( string directorioOrigenImagen, string directorioDestino,string password )
		{
			string	origen		= CombineInside( directorioOrigenImagen, ImageID );
			string  destino		= CombineInside( directorioDestino, ImageID );

			EncriptaFoto( origen, destino, password );
		}

		private static string CombineInside( string baseDir, string name )
		{
			string combined = Path.Combine( baseDir, name );
			// An empty base directory stands for the current directory, because GetFullPath does
			// not accept an empty string. The separator is appended so that a sibling such as
			// C:\imgs does not pass the prefix test for C:\img.
			string root = Path.GetFullPath( baseDir.Length == 0 ? "." : baseDir );
			if( !root.EndsWith( Path.DirectorySeparatorChar.ToString() ) && !root.EndsWith( Path.AltDirectorySeparatorChar.ToString() ) )
				root += Path.DirectorySeparatorChar;
			string full = Path.GetFullPath( combined );
			// Example: with baseDir C:\img and name ..\x.jpg, the full path is C:\x.jpg, which
			// does not start with C:\img\, so the call throws. A rooted name replaces baseDir in
			// Path.Combine and is checked the same way. Case is ignored in the comparison.
			if( !full.StartsWith( root, StringComparison.OrdinalIgnoreCase ) )
				throw new UnauthorizedAccessException( "Image path is outside the directory: " + name );
			// The combined path is returned as built, not in its resolved full form.
			return combined;
		}

		/// <summary>
		/// Checks the first 16 bytes for the JPEG start marker followed by the APP0 "JFIF" or the
		/// APP1 "Exif" segment marker.
		/// </summary>
		static bool is_valid_jpeg_header(byte[] data) {
			int BUF_SIZE=16;
			if (data==null || data.Length<BUF_SIZE) { return false; }
			// Only bytes 0 to 3 and 6 to 9 are compared. Bytes 4 and 5 and bytes 10 to 15 may hold
			// anything, but the buffer must still be at least 16 bytes long.
			for(int n=0;n<BUF_SIZE;n++) {
				switch(n) {
				case 0: if (data[n]!=0xff) { return false; } break;
				case 1: if (data[n]!=0xd8) { return false; } break;
				case 2: if (data[n]!=0xff) { return false; } break;
				case 3: if (data[n]!=0xe0 && data[n]!=0xe1) { return false; } break;
				case 6: if (data[n]!=(data[3]==0xe0 ? 0x4a : 0x45)) { return false; } break;
				case 7: if (data[n]!=(data[3]==0xe0 ? 0x46 : 0x78)) { return false; } break;
				case 8: if (data[n]!=(data[3]==0xe0 ? 0x49 : 0x69)) { return false; } break;
				case 9: if (data[n]!=(data[3]==0xe0 ? 0x46 : 0x66)) { return false; } break;
				}
			}
			return true;
		}

		/// <summary>
		/// Decrypts the file at origen in place and keeps the result only if it starts with a JPEG
		/// header. If decrypting with password gives no header, the file is decrypted again with a
		/// second, built-in password string. If that also fails, the thrown IOException is caught
		/// like any other error. The method returns true on success; on failure it returns false
		/// and sets errormessage to "Decrypt error: " followed by the exception message.
		/// </summary>
		public static bool DesencriptaFotoYComprueba( string origen,string password, ref string errormessage )
		{
			bool resultado = true;

			BinaryWriter writer = null;
			IOF2CryptStream2      iof2        = null;
			BinaryReader          reader      = null;
			FileStream					stream      = null;

			try
			{
				stream      = File.Open( origen, FileMode.Open, FileAccess.Read, FileShare.None );

				iof2        = new IOF2CryptStream2();
				iof2.OpenRead(stream, password);
				reader      = new BinaryReader( iof2, System.Text.Encoding.Default );
				byte[] b = reader.ReadBytes((int)stream.Length);
				if (!is_valid_jpeg_header(b)) {
					{
						// The file was opened with FileShare.None, so these handles must be closed
						// before the file can be opened again. The same IOF2CryptStream2 object is
						// reused through OpenRead.
						stream.Close();
						if(iof2 != null)
							iof2.Close();
						if(reader != null)
							reader.Close();
					}
					stream      = File.Open( origen, FileMode.Open, FileAccess.Read, FileShare.None );
					iof2.OpenRead(stream,"FALLBACK_PASSWORD_PLACEHOLDER");
					reader      = new BinaryReader( iof2, System.Text.Encoding.Default );
					b = reader.ReadBytes((int)stream.Length);
					if (!is_valid_jpeg_header(b))
						throw new IOException("No JPEG header after decryption");
				}
				// The read handle is released before Truncate reopens the same file for writing.
				// From this point the file holds only the bytes written next.
				stream.Close();
				stream      = File.Open( origen, FileMode.Truncate, FileAccess.Write, FileShare.None );
				writer      = new BinaryWriter( stream, System.Text.Encoding.Default );
				writer.Write(b);
			}
			catch (Exception e)
			{
				errormessage="Decrypt error: "+e.Message;

				resultado = false;
			}
			finally
			{
				if(writer != null)
				{
					writer.Flush();
					writer.Close();
				}
				try
				{
					if(reader != null)
						reader.Close();
				}
				catch{}
				try
				{
					if(iof2 != null)
						iof2.Close();
				}
				catch{}
				try
				{
					if(stream != null)
						stream.Close();
				}
				catch{}
			}

			return resultado;
		}
		/// <summary>
		/// Performs the same in-place decrypt as DesencriptaFotoYComprueba, but uses
		/// IOF2CryptStream and one password, with no header check. Whatever the stream yields is
		/// written back over origen.
		/// </summary>
		public static bool DesencriptaFoto( string origen,string password, ref string errormessage )
		{
			bool resultado = true;
			
			BinaryWriter writer = null;
			IOF2CryptStream      iof2        = null;
			BinaryReader         reader      = null;
		  	FileStream           stream      = null;
				
			try
			{
				stream      = File.Open( origen, FileMode.Open, FileAccess.Read, FileShare.None );
				iof2        = new IOF2CryptStream( stream, password );
				reader      = new BinaryReader( iof2, System.Text.Encoding.Default );
				byte[] b = reader.ReadBytes((int)stream.Length);
				// This close must come before Truncate, because FileShare.None would block the
				// second open. In finally, the reader and crypt stream are closed in separate try
				// blocks, so one failing close does not skip the others.
				stream.Close();
				stream      = File.Open( origen, FileMode.Truncate, FileAccess.Write, FileShare.None );
				writer      = new BinaryWriter( stream, System.Text.Encoding.Default );
				writer.Write(b);
			}
			catch (Exception e)
			{
				errormessage="Decrypt error: "+e.Message;
				resultado = false;
			}
			finally
			{
				if(writer != null)
				{				
					writer.Flush();
					writer.Close();
				}				
				try
				{
				  if(reader != null)
						reader.Close();
				}
				catch{}
				try
				{
				  if(iof2 != null)
						iof2.Close();
				}
				catch{}
				try
				{
				  if(stream != null)
						stream.Close();
				}
				catch{}
			}

			return resultado;
		}

		/// <summary>
		/// Decrypts origen into a new file at destino; throws if destino already exists. The source
		/// is closed whether or not a step throws.
		/// </summary>
		public static void DesencriptaFoto( string origen, string destino, string password)
		{
		  	FileInfo nfi = new FileInfo( origen );
			int count    = (int)nfi.Length;
		  	FileStream stream   = File.Open( origen, FileMode.Open, FileAccess.Read, FileShare.Read );
			try
			{
				IOF2CryptStream iof2 = new IOF2CryptStream( stream, password );


				BinaryReader reader = new BinaryReader( iof2, System.Text.Encoding.Default );

				//write dest file
				FileStream outputFile   = File.Open( destino, FileMode.CreateNew, FileAccess.Write, FileShare.None );
				BinaryWriter writerr = new BinaryWriter( outputFile, System.Text.Encoding.Default );

				writerr.Write( reader.ReadBytes( count ) ); 
				writerr.Flush();
				writerr.Close();
				reader.Close();
				iof2.Close();
				stream.Close();
				outputFile.Close();
			}
			finally
			{
				stream.Close();
			}
		}

		/// <summary>
		/// Reads the plain bytes of origen and writes them through an IOF2CryptStream that wraps a
		/// new destination file. CreateNew makes the open throw when destino already exists.
		/// </summary>
		public static void EncriptaFoto( string origen, string destino, string password)
		{
			FileInfo nfi = new FileInfo( origen );
			int count    = (int)nfi.Length;


			// The source is opened first and always closed, so a source that cannot be read
			// leaves no destination behind.
			FileStream inputFile = File.OpenRead( origen );
			try
			{
				FileStream stream   = File.Open( destino, FileMode.CreateNew, FileAccess.Write, FileShare.None );
				IOF2CryptStream iof2 = new IOF2CryptStream( stream, password );

				BinaryReader reader = new BinaryReader( inputFile, System.Text.Encoding.Default );
				BinaryWriter writerr = new BinaryWriter( iof2, System.Text.Encoding.Default );
				writerr.Write( reader.ReadBytes( count ) );
				writerr.Flush();
				// Closing the BinaryWriter also closes iof2, the stream it wraps, before the
				// destination file stream is closed.
				writerr.Close();
				reader.Close();
				inputFile.Close();
				iof2.Close();
				stream.Close();
			}
			finally
			{
				inputFile.Close();
			}
		}

		[XmlElement("FrameNumber")]
		public uint Number{
			get{return frameNumber;}
			set {frameNumber = value;}
		}

		/// <summary>
		/// Nothing is stored here: the getter always returns null and assigned values are
		/// discarded. XmlIgnore keeps the property out of the XML.
		/// </summary>
		[XmlIgnore]
		public string BackPrintText {
			get{return null;}
			set{}
		}
        
		[XmlIgnore]
		public uint PrintsRequested{
			// Always reads as 0; assignments are discarded and the property is not serialized.
			get{return 0;}
			set{}
		}

		[XmlElement("ImageID")]
		public string ImageID{	
			// Null is ignored, so ImageID keeps at least the constructor's empty string, and
			// CombineInside never receives null from this property.
			set{if(value!=null){imageID = value;}}
			get{return imageID;}
		}

		[XmlElement("ImageName")]
		public string ImageName{	
			set{if(value!=null){imageName = value;}}
			get{return imageName;}
		}

		[XmlElement("ImageEncrypted")]
		public bool ImageEncrypted{	
			set{imageEncrypted = value;}
			get{return imageEncrypted;}
		}

		[XmlElement("FileSize")]
		public long FileSize{
			set
			{
				// Values below -1 are ignored and the previous size is kept.
				if(value>=-1)
					fileSize = value;
			}
			get{return fileSize;}
		}

		[XmlElement("CRC32")]
		public string CRC32{
			set{if(value!=null){crc32 = value;}}
			get{return crc32;}
		}

		[XmlElement("OriginalPath")]
		public string OriginalPath{
			// Unlike ImageID, ImageName and CRC32, this setter stores null as given.
			set{originalPath = value;}
			get{return originalPath;}
		}

		[XmlElement("MediaNum")]
		public int MediaNum {
			set{mediaNum = value;}
			get {return mediaNum;}
		}

		[XmlElement("AutoEnhance")]
		public bool AutoEnhance {
			set{bAutoEnhance = value;}
			get {return bAutoEnhance;}
		}
	}
}
