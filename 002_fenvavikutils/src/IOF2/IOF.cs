/*
 * Models an IOF-2 batch for XML serialization and supplies the stream cipher for storing such
 * files. Batch holds header strings and a Roll. Frame holds per-image data plus a FrameWork with
 * print settings, and Validate calls pass down through these objects to normalise the settings.
 * IOF2CryptStream works in one direction per instance. For reading, it decrypts the whole payload
 * when constructed. For writing, it buffers every byte and writes it encrypted, behind a four-byte
 * length, only on Close.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace fenvavik.utils.IOF2 
{
	
	/// <summary>
	/// This is the class that's serialized at the start and topmost element of an IOF-2 xml file
	/// </summary>
	[XmlRootAttribute ("Batch", Namespace="", IsNullable=false)]
	public class Batch
	{
		[XmlElementAttribute("BatchNumber")]
		public string BatchNumber = null;

		[XmlElementAttribute("CreationDateAndTime")]
		public string CreationDateAndTime = null;

		[XmlElementAttribute("Nombre")]
		public string Nombre = null;

		[XmlElementAttribute("NombreMaquina")]
		public string NombreMaquina = null;

		[XmlElementAttribute("NumeroCliente")]
		public string NumeroCliente = null;

		[XmlElementAttribute("ID")]
		public string ID = null;

		[XmlElementAttribute("Cuenta")]
		public string Cuenta = null;

		[XmlElementAttribute("SourceDeviceType")]
		public string SourceDeviceType = null;

		[XmlElementAttribute("SoftwareVersion")]
		public string SoftwareVersion = null;

		[XmlElementAttribute("Roll")]
		public Roll Roll = null;

		/// <summary>
		/// Starts with an empty Roll and an empty batch number, so Validate can reach Roll on a
		/// freshly built batch.
		/// </summary>
		public Batch ()
		{
			Roll = new Roll ();
			BatchNumber = "";
		}

		/// <summary>
		/// Copies only the header strings and leaves Roll untouched. A null source changes nothing.
		/// </summary>
		public void Copy (
			Batch batch
		)
		{
			if (batch == null)
				return;
			BatchNumber = batch.BatchNumber;
			CreationDateAndTime = batch.CreationDateAndTime;
			Nombre = batch.Nombre;
			NombreMaquina = batch.NombreMaquina;
			NumeroCliente = batch.NumeroCliente;
			ID = batch.ID;
			Cuenta = batch.Cuenta;
			SourceDeviceType = batch.SourceDeviceType;
			SoftwareVersion = batch.SoftwareVersion;
		}
		
		/// <summary>
		/// Needs a non-null Roll, since it only forwards to Roll.Validate.
		/// </summary>
		public void Validate ()
		{
			Roll.Validate ();
		}

	}

	public class Frame : System.ICloneable
	{
		[XmlElementAttribute("FrameNumber")]
		public uint FrameNumber;
		[XmlElementAttribute("PrecioUnidad")]
		public double PrecioUnidad;
		[XmlElementAttribute("ImageID")]
		public string ImageID = null;
		[XmlElementAttribute("BackPrintText")]
		public string BackPrintText = null;
		[XmlElementAttribute("FrameWork")]
		public FrameWork FrameWork = null;

		public Frame ()
		{
			FrameWork = new FrameWork ();
			ImageID = "";
			BackPrintText = "";
		}

		/// <summary>
		/// Makes a deep copy: the FrameWork is cloned, so the copy can change without affecting the
		/// source. fr and its FrameWork must be non-null.
		/// </summary>
		public Frame (Frame fr)
		{
			ImageID = fr.ImageID;
			BackPrintText = fr.BackPrintText;
			FrameNumber = fr.FrameNumber;
			PrecioUnidad = fr.PrecioUnidad;
			FrameWork = (FrameWork) fr.FrameWork.Clone ();
		}
		
		public void Validate ()
		{
			FrameWork.Validate ();
		}
		public object Clone()
		{
			return new Frame (this);
		}
	}

	/// <summary>
	/// Equals and GetHashCode use only size, paper surface, border width and the two local product
	/// fields. Settings that differ only in copies, fill flag or format text therefore compare
	/// equal.
	/// </summary>
	public class FrameWork : System.ICloneable
	{
		[XmlElementAttribute("PrintHeight")]
		public uint PrintHeight;
		[XmlElementAttribute("PrintWidth")]
		public uint PrintWidth;
		[XmlElementAttribute("PaperSurface")]
		public uint PaperSurface;
		[XmlElementAttribute("PrintsRequested")]
		public uint PrintsRequested;
		[XmlElementAttribute("WhiteBorderWidth")]
		public uint WhiteBorderWidth;
		[XmlElementAttribute("ImageFillFlag")]
		public uint ImageFillFlag;
		private string localProductCodeDescription = null;
		private string localProductCode = null;
		[XmlElementAttribute("PrintFormat")]
		public string PrintFormat = null;
		[XmlElementAttribute("ProductDescription")]
		public string ProductDescription = null;
		[XmlElementAttribute("FormatAdjust")]
		public string FormatAdjust = null;

		/// <summary>
		/// Defaults to one print, paper surface 4 and fill flag 0, with empty strings so that
		/// Validate's Length checks work on a new instance.
		/// </summary>
		public FrameWork ()
		{
			localProductCodeDescription = "";
			localProductCode = "";
			PrintFormat = "";
			ProductDescription = "";
			FormatAdjust = "";
			PrintsRequested = 1;
			PaperSurface = 4;
			ImageFillFlag = 0;
		}

		[XmlElementAttribute("LocalProductCodeDescription")]
		public string LocalProductCodeDescription
		{
			get
			{
				return (localProductCodeDescription);
			}
			set
			{
				// Ignoring null keeps this field a non-null string, which Validate and GetHashCode
				// rely on.
				if (value != null)
					localProductCodeDescription = value;
			}
		}
		[XmlElementAttribute("LocalProductCode")]
		public string LocalProductCode
		{
			get
			{
				return (localProductCode);
			}
			set
			{
				if (value != null)
					localProductCode = value;
			}
		}

		public FrameWork(FrameWork fw)
		{
			PrintHeight = fw.PrintHeight;
			PrintWidth = fw.PrintWidth;
			LocalProductCodeDescription = fw.LocalProductCodeDescription;
			LocalProductCode = fw.LocalProductCode;
			PrintFormat = fw.PrintFormat;
			PaperSurface = fw.PaperSurface;
			PrintsRequested = fw.PrintsRequested;
			ProductDescription = fw.ProductDescription;
			FormatAdjust = fw.FormatAdjust;
			WhiteBorderWidth = fw.WhiteBorderWidth;
			ImageFillFlag = fw.ImageFillFlag;
		}

		/// <summary>
		/// Normalises the settings in order: a print count of 0 becomes 1, an empty local
		/// description takes ProductDescription, FormatAdjust keywords set border and fill, and
		/// PrintFormat fills an unset size. ProductDescription, FormatAdjust and PrintFormat must
		/// be non-null.
		/// </summary>
		public void Validate ()
		{
			if (PrintsRequested == 0)
				PrintsRequested = 1;
			if (ProductDescription.Length>0 && LocalProductCodeDescription.Length==0)
				LocalProductCodeDescription = ProductDescription;
			// Keywords match case-insensitively as substrings, and each later match overrides
			// earlier ones, so negated forms must stay after their roots. For example, for
			// "Sin_Margen", "margen" first sets 4 and then "sin_margen" sets 0. Text with no
			// keyword leaves the border unchanged.
			if (FormatAdjust.Length>0) {
				String tmpFormatAdjust = FormatAdjust;
				tmpFormatAdjust = tmpFormatAdjust.ToLower ();
				if (tmpFormatAdjust.IndexOf ("margen")!=-1) WhiteBorderWidth = 4;
				if (tmpFormatAdjust.IndexOf ("sin_margen")!=-1) WhiteBorderWidth = 0;
				if (tmpFormatAdjust.IndexOf ("sinmargen")!=-1) WhiteBorderWidth = 0;
				if (tmpFormatAdjust.IndexOf ("conmargen")!=-1) WhiteBorderWidth = 4;
				if (tmpFormatAdjust.IndexOf ("con_margen")!=-1) WhiteBorderWidth = 4;
				if (tmpFormatAdjust.IndexOf ("marco")!=-1) WhiteBorderWidth = 4;
				if (tmpFormatAdjust.IndexOf ("sin_marco")!=-1) WhiteBorderWidth = 0;
				if (tmpFormatAdjust.IndexOf ("sinmarco")!=-1) WhiteBorderWidth = 0;
				if (tmpFormatAdjust.IndexOf ("con_marco")!=-1) WhiteBorderWidth = 4;
				if (tmpFormatAdjust.IndexOf ("conmarco")!=-1) WhiteBorderWidth = 4;
				if (tmpFormatAdjust.IndexOf ("borde")!=-1) WhiteBorderWidth = 4;
				if (tmpFormatAdjust.IndexOf ("sin_borde")!=-1) WhiteBorderWidth = 0;
				if (tmpFormatAdjust.IndexOf ("sinborde")!=-1) WhiteBorderWidth = 0;
				if (tmpFormatAdjust.IndexOf ("con_borde")!=-1) WhiteBorderWidth = 4;
				if (tmpFormatAdjust.IndexOf ("conborde")!=-1) WhiteBorderWidth = 4;

				// Skipped when FormatAdjust is just the flag's current decimal text, for example
				// "1" while ImageFillFlag is 1.
				if (FormatAdjust != ImageFillFlag.ToString ())
				{
					// Follows the same override order. For "sin_bandas_blancas", "bandas_blancas"
					// sets 1, then "sin_bandas" and "sin_bandas_blancas" set 0, so the result is
					// 0. "sin_recortar" ends at 1 after "recortar" has set 0.
					if (tmpFormatAdjust.IndexOf ("recortar")!=-1) ImageFillFlag = 0;
					if (tmpFormatAdjust.IndexOf ("sin_recortar")!=-1) ImageFillFlag = 1;
					if (tmpFormatAdjust.IndexOf ("sinrecortar")!=-1) ImageFillFlag = 1;
					if (tmpFormatAdjust.IndexOf ("no_recortar")!=-1) ImageFillFlag = 1;
					if (tmpFormatAdjust.IndexOf ("norecortar")!=-1) ImageFillFlag = 1;
					if (tmpFormatAdjust.IndexOf ("encajar")!=-1) ImageFillFlag = 1;
					if (tmpFormatAdjust.IndexOf ("enmarcar")!=-1) ImageFillFlag = 1;
					if (tmpFormatAdjust.IndexOf ("encuadrar")!=-1) ImageFillFlag = 0;
					if (tmpFormatAdjust.IndexOf ("bandasblancas")!=-1) ImageFillFlag = 1;
					if (tmpFormatAdjust.IndexOf ("bandas_blancas")!=-1) ImageFillFlag = 1;
					if (tmpFormatAdjust.IndexOf ("sinbandas")!=-1) ImageFillFlag = 0;
					if (tmpFormatAdjust.IndexOf ("sin_bandas")!=-1) ImageFillFlag = 0;
					if (tmpFormatAdjust.IndexOf ("sinbandasblancas")!=-1) ImageFillFlag = 0;
					if (tmpFormatAdjust.IndexOf ("sin_bandas_blancas")!=-1) ImageFillFlag = 0;
					if (tmpFormatAdjust.IndexOf ("conbandasblancas")!=-1) ImageFillFlag = 1;
				}
			}
			// Runs only when both dimensions are 0 and the format is not "0x0". "10X15"
			// lower-cases to "10x15" and gives width 10 and height 15. Text without an x,
			// including an empty string, is skipped, and non-numeric parts make int.Parse throw.
			if (PrintFormat != "0x0" && PrintWidth == 0 && PrintHeight == 0) {
				String[] values = PrintFormat.ToLower ().Split (new char[] { 'x' }, 2);
				if (values.Length == 2) {
					PrintWidth = (uint)int.Parse (values[0]);
					PrintHeight = (uint)int.Parse (values[1]);
				}
			}
		}

		/// <summary>
		/// XORs the same six values that Equals compares, so equal instances hash alike. Both local
		/// product strings must be non-null.
		/// </summary>
		public override int GetHashCode()
		{	
			uint hash = PrintHeight ^ PrintWidth ^ 
				(uint) LocalProductCode.GetHashCode() 
				^ PaperSurface ^ WhiteBorderWidth 
				^ (uint) LocalProductCodeDescription.GetHashCode();
			return (int)hash;
		}

		public override bool Equals(object obj)
		{
			if(obj == null)
			{
				return false;
			}
			// If the passed object can not be cast to a FrameWork, return.
			if (!(this.GetType() == obj.GetType()))
			{
				return false;
			}

			// Reached only after the exact-type check, so a subclass instance never equals a plain
			// FrameWork. Strings compare by value with !=.
			FrameWork fw = (FrameWork)obj;

			if (LocalProductCodeDescription != fw.LocalProductCodeDescription)
			{
				return false;
			}

			if (!PrintHeight.Equals(fw.PrintHeight))
			{
				return false;
			}

			if (!PrintWidth.Equals(fw.PrintWidth))
			{
				return false;
			}

			if (!PaperSurface.Equals(fw.PaperSurface))
			{
				return false;
			}

			if (!WhiteBorderWidth.Equals(fw.WhiteBorderWidth))
			{
				return false;
			}

			if (LocalProductCode != fw.LocalProductCode)
			{
				return false;
			}

			return true;
		}
		public object Clone()
		{
			return new FrameWork (this);
		}
	}

	/// <summary>
	/// The file layout is a four-byte big-endian payload length followed by the encrypted payload.
	/// Seeking is not supported.
	/// </summary>
	public class IOF2CryptStream : Stream
	{
		private static readonly byte[] DefaultKey = System.Text.Encoding.ASCII.GetBytes("KEY_PLACEHOLDER!");

		private int readPos;
		/// <summary>
		/// Set only by Close, so Flush writes nothing before the stream closes.
		/// </summary>
		private bool closing = false;
		
		/// <summary>
		/// input holds the decrypted payload in read mode, and output collects the written bytes in
		/// write mode.
		/// </summary>
		private byte[] input = null;
		private byte[] passwordChars = null;
		private System.Collections.ArrayList output = null;
		private System.IO.Stream ioStream = null;
		
		public IOF2CryptStream(Stream stream, string password)
		{
			if(stream == null)
				throw new ArgumentNullException("Stream stream");
			if(password == null)
				throw new ArgumentNullException("string password");
			
			ioStream = stream;
			readPos = 0;
			
			// A stream that can both read and write is rejected, because CanRead selects read mode
			// here and CanWrite selects write mode in Flush.
			if(ioStream.CanRead && ioStream.CanWrite)
				throw new NotSupportedException("IOF2CryptStream does not admit read and write permissions at the same time");
			
			System.Text.Encoding encoding = new System.Text.ASCIIEncoding();
			try {
				// An empty password is stored as null, which makes Encrypt use DefaultKey.
				if(password.Length>0)
					passwordChars = encoding.GetBytes(password);
				else
					passwordChars = null;
			} catch(Exception) {
				throw new System.IO.IOException("IOF2CryptStream error");
			}
			
			output = new System.Collections.ArrayList (100000);
			
			if(ioStream.CanRead) //Decrypt on open, just one time
			{
				try {
					// The wrapped stream must report a Length above 4. input is sized to
					// everything after the header, so a 104-byte file gives 100 bytes.
					if(ioStream.Length > 4) {
						input = new byte[ioStream.Length - 4];
					} else {
						throw new System.IO.IOException("IOF2CryptStream error");
					}
					int nbread;
					int int_aux = 0;
					// The four header bytes are read and discarded; input's size comes from the
					// stream Length instead.
					nbread = ioStream.ReadByte(); //Skip the length in front of the file
					nbread = ioStream.ReadByte();
					nbread = ioStream.ReadByte();
					nbread = ioStream.ReadByte();
					int auxpos = 0;
					while( (int_aux = ioStream.ReadByte()) != -1 ) {
						input[auxpos++] = (byte) int_aux;
					}
				} catch(Exception) {
					throw new System.IO.IOException("IOF2CryptStream error");
				}
				try {
					// The cipher XORs with a keystream that depends only on the key, so running
					// Encrypt on the read data decrypts it in place.
					Encrypt (input, passwordChars);
				} catch(Exception) {
					throw new System.IO.IOException("IOF2CryptStream encryption error");
				}
			}
		}
		public override int ReadByte()
		{
			int ret = -1;
			if(readPos < input.Length)
				ret = input[readPos++];
			else {
				readPos=input.Length;
				ret=-1;
			}
			return ret;
		}
		/// <summary>
		/// Fills buffer from offset with up to count bytes and stops early at the end of the data.
		/// For example, offset 2 and count 3 with 10 bytes left fill buffer[2..4] and return 3.
		/// Once the data is used up it returns 0.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			if(buffer==null)
				throw new System.ArgumentNullException ("byte[] buffer");
			if(buffer.Length<count)
				throw new System.ArgumentException ("buffer.Length < count","byte[] buffer");
			if(count == 0)
				return 0;
			int ret = 0;
			int int_aux = 0;
			for(int i=offset;i<buffer.Length;i++)
			{
				int_aux = ReadByte();
				if(int_aux == -1)
					break;
				buffer[i] = (byte)int_aux;
				ret++;
				if(ret>=count)
					break;
			}
			return ret;
		}	
		/// <summary>
		/// Must be called to produce any output in write mode: it lets Flush write the buffered
		/// bytes, then closes the wrapped stream.
		/// </summary>
		public override void Close()
		{
			closing = true;
			Flush();
			ioStream.Close();
		}
		/// <summary>
		/// The output is one encrypted block behind one length header, so it is written only when
		/// the stream closes.
		/// </summary>
		public override void Flush()
		{
			// Acts only while closing, in write mode and with buffered data, so an empty write
			// produces no header at all.
			if(closing && CanWrite && output.Count>0)
			{
				//Encrypt
				byte[] outputlength = new byte[4];
				byte[] outputbytes = new byte[output.Count]; 
				int length=output.Count;
				//Calculate the output length bytes
				int mask = 0x000000FF;
				// The length is stored big-endian, so 300 bytes (0x0000012C) become 00 00 01 2C.
				int value = length;
				value >>= 24; 
				value &= mask; 
				outputlength[0] = (byte) value; 
				value = length;
				value >>= 16; 
				value &= mask; 
				outputlength[1] = (byte) value; 
				value = length; 
				value >>= 8; 
				value &= mask; 
				outputlength[2] = (byte) value; 
				value = length; 
				value &= mask; 
				outputlength[3] = (byte) value;
				int newpos = 0;
				foreach(byte cont in output)
					outputbytes[newpos++] = cont;
				// Clearing the buffer before writing means a second Flush or Close cannot write
				// the data again.
				output.Clear();
				//Encrypt the output array
				Encrypt (outputbytes, passwordChars);
				ioStream.Write(outputlength, 0, outputlength.Length);
				ioStream.Write(outputbytes, 0, outputbytes.Length);
				ioStream.Flush();
			}
		}
		public override void Write(byte[] buffer, int offset, int count)
		{
			if(buffer==null)
				throw new System.ArgumentNullException ("byte[] buffer");
			if(buffer.Length<count)
				throw new System.ArgumentException ("buffer.Length < count","byte[] buffer");
			if(count == 0)
				return;
			int ret = 0;
			// Copies bytes from offset into output until count bytes are taken or the buffer ends.
			// Nothing reaches ioStream until Close.
			for(int i=offset;i<buffer.Length;i++)
			{
				WriteByte(buffer[i]);
				ret++;
				if(ret>=count)
					return;
			}
		}
		public override void WriteByte(byte value)
		{
			output.Add(value);
		}
		public override long Seek(long offset, System.IO.SeekOrigin origin)
		{
			throw new NotSupportedException();
		}
		public override void SetLength (long value)
		{
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Applies the RC4 keystream in place. theOutPut is the same array as inputString, so the
		/// caller's bytes are changed. A null or empty password selects DefaultKey.
		/// </summary>
		public static void Encrypt(byte[] inputString, byte[] password)
		{
			if(inputString == null)
				throw new ArgumentNullException("string inputString");
			byte[] theOutPut = inputString;
			byte[] R1 = new byte[257];
			byte[] R2 = new byte[257];
			int xorIndex = 0;
			byte swap = 0;
			byte xorbyte = 0;
			for(int int_aux = 0;int_aux < inputString.Length;int_aux++)
				theOutPut[int_aux] = inputString[int_aux];
			byte[] key = null;
			if (password == null)
			{
				key = DefaultKey;
			}
			else
			{
				if(password.Length > 0)
					key = password;
				else
				{
					key = DefaultKey;
				}
			}
			for(int int_aux = 0; int_aux < 256; int_aux++)
				R1[int_aux] = (byte)int_aux; // Create the R1 array
			int x_int = 0, n_int = 0;
			// R2 repeats the key to fill 256 bytes, so a 3-byte key k0 k1 k2 gives k0 k1 k2 k0 k1
			// and so on.
			for (; x_int < 256; x_int++)
			{
				if (n_int == key.Length)
					n_int = 0;
				R2[x_int] = key[n_int];
				n_int++;
			}
			int i_int = 0, j_int = 0;
			for(; i_int < 256; i_int++){
				j_int = (j_int + R1[i_int] + R2[i_int]) % 256;
				swap= R1[i_int];
				R1[i_int] = R1[j_int];
				R1[j_int] = swap;
			}
			int int_1 = 0;
			int int_2 = 0;
			int temp_int = 0;
			// The state is rebuilt from the key on every call, so encrypting and decrypting the
			// same data with the same key line up byte for byte.
			for(;int_1 < theOutPut.Length;int_1 ++)
			{
				int_2=(int_2 + 1) % 256;
				temp_int = (temp_int + R1[int_2]) % 256;
				swap = R1[int_2];
				R1[int_2]=R1[temp_int];
				R1[temp_int] = swap;
				xorIndex = (R1[int_2] + R1[temp_int]) % 256;
				xorbyte = R1[xorIndex];
				theOutPut[int_1] = (byte)(theOutPut[int_1] ^ xorbyte); //XOR
			}
		}
		public override bool CanWrite
		{
			get{
				return ioStream.CanWrite;
			}
		}
		public override bool CanSeek
		{
			get{
				return false;
			}
		}
		public override bool CanRead
		{
			get{
				return ioStream.CanRead;
			}
		}
		/// <summary>
		/// Reports the payload size, without the header: decrypted bytes when the stream is not
		/// writable, buffered bytes when it is.
		/// </summary>
		public override long Length
		{
			get {
				if(!CanWrite)
					return input.Length;
				else
					return output.Count;
			}
		}
		public override long Position
			{
				get {
					return readPos;
				}
				// Values not below Length are ignored, so setting the position to the end or
				// beyond leaves it unchanged.
				set {
					if(value < this.Length)
						readPos = (int)value;
				}
			}
	}
}
