/*
 * Provides a password-keyed stream that holds a whole payload in memory and applies an RC4
 * keystream to it. It also has static helpers that build, split, inspect, load and save Batch
 * objects and the Roll they carry. On reading, OpenRead copies everything after a four-byte header
 * into the memory buffer and deciphers it in one step. On writing, bytes collect in the buffer and
 * are ciphered and written behind a big-endian length header only when Close runs. IOF2Manager
 * groups frames by FrameWork into numbered job batches, and it calls Validate around loading and
 * saving so frame counts match the frame arrays.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml.Serialization;
using System.Security;
using System.Text;
using fenvavik.utils.IOF;

namespace fenvavik.utils.IOF2 {
	public class IOF2CryptStream2 : System.IO.Stream {
		
		/// <summary>
		/// Minimum capacity OpenWrite gives the buffer before any bytes are written.
		/// </summary>
		private static readonly int InitialCapacity = 98304;
		/// <summary>
		/// ASCII bytes of the password; stays null for an empty password, which makes Encrypt fall
		/// back to its built-in key.
		/// </summary>
		private byte[] passwordChars = null;
		private Stream ioStream = null;
		/// <summary>
		/// Holds plaintext: either the whole deciphered payload after OpenRead, or everything
		/// written so far before Close; Read, Write, Length and Position all work on it.
		/// </summary>
		private MemoryStream memoryStream = new System.IO.MemoryStream();
		/// <summary>
		/// Set only while Close runs, so Flush emits the ciphered output once rather than on every
		/// caller flush.
		/// </summary>
		private bool closing = false;
		private System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();

		/// <summary>
		/// Leaves the stream unopened; OpenRead or OpenWrite must be called before use, since
		/// CanRead and CanWrite dereference the wrapped stream.
		/// </summary>
		public IOF2CryptStream2() {
		}

		public Stream IOStream {
			get {
				return ioStream;
			}
		}

		/// <summary>
		/// Picks the mode from the wrapped stream: a writable stream is opened for writing and any
		/// other for reading; a stream that is both readable and writable is rejected inside Reset.
		/// </summary>
		public IOF2CryptStream2(Stream stream, string password) {
			if (stream == null) {
				throw new ArgumentNullException("Stream stream");
			}
		
			if (password == null) {
				throw new ArgumentNullException("string password");
			}

			if (stream.CanWrite) {
				OpenWrite(stream, password);
			}
			else {
				OpenRead(stream, password);
			}
		}

		/// <summary>
		/// Clears the buffer and key before validating the arguments, so a failed reopen leaves no
		/// earlier data or password behind.
		/// </summary>
		private void Reset(Stream stream, string password) {
			///////////////////////////
			//
			// ( " Reset " ) resets streams and variables to initial values
			//
			////////////////////////////
			
			// MemoryStream variables
			//
			memoryStream.Position = 0;
			memoryStream.SetLength(0);

			// Ciphered Stream variables
			//
			ioStream = null;
		
			passwordChars = null;

			////////////////////////////
			//
			// ( " SetInformation " ) checks input arguments and set properties 
			//
			////////////////////////////
			//
			if (stream == null) {
				throw new ArgumentNullException("Stream stream");
			}

			if (password == null) {
				throw new ArgumentNullException("string password");
			}

			// One mode per instance, because the buffer holds either decrypted input or pending
			// output, never both.
			if (stream.CanRead && stream.CanWrite) {
				throw new NotSupportedException("IOF2CryptStream2 does not admit read and write permissions at the same time");
			}

			ioStream = stream;

			try {
				// ASCIIEncoding class is used to get return an array of bytes 
				// that contains the ASCII character encoding of a given string password 
				//
				if (password.Length > 0) {
					passwordChars = asciiEncoding.GetBytes(password);
				}
			}
			catch { 
				throw new System.IO.IOException("IOF2CryptStream2 error");
			}
		}

		/// <summary>
		/// Reads the source to its end and deciphers it in one step, so the stream must report
		/// Length; afterwards Read serves plaintext starting at position 0.
		/// </summary>
		public void OpenRead(Stream stream, string password) {
			///////////////////////////////////////////////////////////////
			//
			// [ " Decrypt " ]
			// Ciphered data is read and then deciphered with RC4 through " Encrypt "
			//
			////////////////////////////////////////////////////////////////

			// De-initialize ( " Reset " )  all vars
			//
			Reset(stream, password);

			if (!stream.CanRead) {
				throw new ArgumentException("IOF2CryptStream2 the stream is write-only");
			}

			int decryptedLength = 0;

			// On return the memory stream is positioned back at its beginning.
			//
			try {
				// Read ciphered data is read to a ciphered memory stream
				//
				try {
					// Convert.ToInt32 throws for lengths above int.MaxValue, and the catch below
					// turns that into an IOException.
					int iFromLength = System.Convert.ToInt32(stream.Length);

					if (iFromLength < 4) {
						throw new IOException("IOF2CryptStream2 stream length < 4");
					}

					// Payload size excludes the four-byte length header written by Flush; e.g. a
					// 104-byte file yields 100 bytes to decipher.
					decryptedLength = iFromLength - 4;
				
					// cipher memory stream adapts capacity to incoming cipher data size
					// 
					if (memoryStream.Capacity < iFromLength) {
						memoryStream.Capacity = iFromLength;
					}

					// Chunks are at most 32768 bytes; smaller sources get a buffer of exactly
					// their size.
					byte[] buffer = new byte[System.Math.Min(iFromLength, 32768)];
			
					// Consumes the four-byte header without using its value; the payload length
					// comes from the stream length instead.
					stream.Read(buffer, 0, 4);
					int bytesRead = stream.Read(buffer, 0, buffer.Length);
			
					while (bytesRead > 0) {
						memoryStream.Write(buffer, 0, bytesRead);
						bytesRead = stream.Read(buffer, 0, buffer.Length);
					}
				}
				catch {
					throw new IOException("IOF2CryptStream2 error");
				}
			}
			finally {
				// Set position of the ciphered memory stream to the very begining.
				// ( this must be done only on reading, if we write we must work on the very end )
				//
				memoryStream.Position = 0;
			}

			// Now we got all ciphered data.
			// Calling " Encrypt " the data is decrypted (RC4 is symmetric)
			//
			try {
				// GetBuffer exposes the backing array, so deciphering happens in place on the
				// first decryptedLength bytes; the same keystream used when writing restores the
				// plaintext.
				Encrypt(memoryStream.GetBuffer(), decryptedLength, passwordChars);
			}
			catch {
				throw new IOException("IOF2CryptStream2 encryption error");
			}
		}

		/// <summary>
		/// Only prepares the buffer; nothing reaches the wrapped stream until Close.
		/// </summary>
		public void OpenWrite(Stream stream, string password) {

			// deinitialize all
			//
			Reset(stream, password);

			if (!stream.CanWrite) {
				throw new ArgumentException("IOF2CryptStream2 the stream is read-only");
			}

			// Resize the memory stream that will contain the ciphered data to be write strat.
			//
			if (memoryStream.Capacity < IOF2CryptStream2.InitialCapacity) {
				memoryStream.Capacity = IOF2CryptStream2.InitialCapacity;
			}
		}

		public override int ReadByte() {
			return memoryStream.ReadByte();
		}

		public override int Read(byte[] buffer, int offset, int count) {
			return memoryStream.Read(buffer, offset, count);
		}

		/// <summary>
		/// Writes only append plaintext to the memory buffer; ciphering waits until Close.
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count) {
			memoryStream.Write(buffer, offset, count);
		}

		public override void WriteByte(byte value) {
			memoryStream.WriteByte(value);
		}

		/// <summary>
		/// Seeking is refused, though Position can still be set directly on the buffer.
		/// </summary>
		public override long Seek(long offset, SeekOrigin origin) {
			throw new NotSupportedException();
		}
		
		public override void SetLength(long value) {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Order matters: closing is raised before Flush so that Flush actually emits output, then
		/// the wrapped stream is closed; the finally block resets state even if writing fails, so a
		/// second Close returns early.
		/// </summary>
		public override void Close() {
			
			// use the ciphered stream to flush and close
			//
			if (ioStream == null) {
				return;
			}

			try {
				closing = true;
				this.Flush();
				ioStream.Close();
			}
			finally {
				// de-initialize internal vars
				closing = false;
				ioStream = null;
				memoryStream.Position = 0;
				memoryStream.SetLength(0);
			}
		}

		public override void Flush() {

			if (ioStream == null) {
				return;
			}


			// Reading instances and ordinary Flush calls do nothing, because the output is one
			// length-prefixed block that cannot be appended in pieces.
			if (!CanWrite || !closing) {
				// input ciphered stream is not for write so no flushing is required; written data
				// is one ciphered block behind one length, so it goes out only on Close
				//
				return;
			}

			try {
				// Here ciphered is finished to be written. 
				// Copy all cipher data to the input " stream "
				//
				int numBytes = System.Convert.ToInt32(memoryStream.Length);

				// An empty write produces no header at all, so the target receives zero bytes.
				if (numBytes < 1) {
					return;
				}

				// Big-endian length prefix of the plaintext size; e.g. 300 bytes gives 0, 0, 1,
				// 44.
				byte[] length = new byte[4]
							{ 
								(byte)((numBytes >> 24) & 0xFF), 
								(byte)((numBytes >> 16) & 0xFF),
								(byte)((numBytes >> 8) & 0xFF), 
								(byte)(numBytes & 0xFF) 
							};

				ioStream.Write(length, 0, length.Length); 
				
				byte [] cipherBuffer = memoryStream.GetBuffer();

				// Ciphers the buffer in place, destroying the plaintext, which the finally block
				// then discards anyway.
				Encrypt(cipherBuffer, numBytes, passwordChars);
				ioStream.Write(cipherBuffer, 0, numBytes); 
				ioStream.Flush();
			}
			finally {
				
				memoryStream.SetLength(0);

			}
		}

		/// <summary>
		/// Ciphers the whole array in place; a second call with the same key restores the input.
		/// </summary>
		public static void Encrypt(byte[] inputString, byte[] password) {
			
			if (inputString == null) {
				throw new System.ArgumentNullException("string inputString");
			}

			Encrypt(inputString, inputString.Length, password);
		}

		/// <summary>
		/// Applies RC4 in place to the first inputLength bytes. The key schedule is rebuilt on
		/// every call, so each call restarts the keystream from its beginning and data ciphered in
		/// one call must be deciphered in one call.
		/// </summary>
		public static void Encrypt(byte[] input, int inputLength, byte[] password) {
			// Using static memeber fuction " Encrypt " 
			// giving as arguments the ciphered string, its length and internal char[] key.
			//
			// The Encrypt member static function encrypts or decrypt ( as it's a XOR ) dataString
			//

			if (input == null) {
				throw new System.ArgumentNullException("byte[] input");
			}

			if (inputLength < 1) {
				// nothing to do
				return;
			}

			// The Algorithm to cipher will be RC4, we always need a password char sequence
			//
			byte[] passwordChars = null;

			// A null or empty key falls back to a fixed built-in key, so ciphering always runs
			// with some key.
			if (password == null || password.Length < 1) {
				passwordChars = System.Text.Encoding.ASCII.GetBytes("DEFAULT-KEY-PLACEHOLDER");
			}
			else {
				passwordChars = password;
			}
			
			// cipher should proceed procedura RC4
			//
			
			// Key initialization vector
			//
			byte[] S = new byte[260];
			byte[] K = new byte[260];
			int i=0;

			for (i=0; i<256; i++) { 
				S[i]=(byte)i;
			}

			int k=0;
			int j=0;

			// Repeats the key cyclically over 256 slots; e.g. a 3-byte key k0 k1 k2 fills K as k0
			// k1 k2 k0 k1 and so on.
			for (i=0; i<256; i++) {
				
				if (j == passwordChars.Length) {
					j=0;
				}

				K[i]= passwordChars[j++];
			}

			byte tmp;
			int t;
			byte keyByte;

			int u=0;

			// Key scheduling: permutes S under K; only indices 0 to 255 of both arrays are used.
			for (i=0; i<256; i++) {
				u= ((u+S[i]+K[i]) % 256);
				tmp=S[i];
				S[i]=S[u];
				S[u]=tmp;
			}

			i=0; // i is now set again to 0

			int s = 0;


			// Keystream generation: each step swaps two S entries and XORs the data byte with S at
			// their sum mod 256.
			for (k=0; k<inputLength; k++) {
			
				i=(i+1) % 256;
				s=(s+S[i])% 256;
			
				tmp=S[i];
				S[i]=S[s];
				S[s]=tmp;
			
				t=(S[i]+S[s]) % 256;
				keyByte  = S[t];
				input[k] = (byte)(input[k] ^ keyByte);
			}
		}


		/// <summary>
		/// Mode mirrors the wrapped stream and needs an opened instance, since ioStream is
		/// dereferenced.
		/// </summary>
		public override bool CanWrite {
			get { 
				return ioStream.CanWrite;
			}
		}
		public override bool CanSeek {
			get {
				// deny seeking the memory stream 
				//
				return false;
			}
		}

		public override bool CanRead {
			get {
				return ioStream.CanRead;
			}
		}

		/// <summary>
		/// Plaintext length in the buffer, not the ciphered size on the wrapped stream.
		/// </summary>
		public override long Length {
			get { 
				return memoryStream.Length;
			}
		}

		public override long Position {
			get { 
				return memoryStream.Position;
			}
			set { 
				memoryStream.Position = value;
			}
		}


	}  // fin de clase

}







namespace fenvavik.utils.IOF2 {
	/// <summary>
	/// Clase estática que maneja un IOF2
	/// </summary>

	public class IOF2Manager {
			
		/// <summary>
		/// Builds a batch with numberOfFrames empty frames numbered from 1; zero is raised to one,
		/// so the result has at least one frame.
		/// </summary>
		public static Batch CreateBatch(uint numberOfFrames) {
			if (numberOfFrames < 1) {
				numberOfFrames = 1;
			}

			Batch batch = new Batch();
		
			batch.Roll.Frame = new Frame[(int)numberOfFrames];

			DateTime actual = DateTime.Now;

			// Creation timestamp uses local time in day.month.year form with the invariant
			// culture.
			batch.CreationDateAndTime = actual.ToString("dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
			batch.Roll.NumberOfFrames = numberOfFrames;
			for (uint i = 0; i < batch.Roll.Frame.Length; i++) {
				batch.Roll.Frame[i] = new Frame();
				batch.Roll.Frame[i].FrameNumber = i + 1;
			}
			return batch;
		}

		/// <summary>
		/// One job per FrameWork, numbered from 1 in array order; an entry is null when its
		/// FrameWork matches no frame.
		/// </summary>
		public static Batch [] CreateJobs(Batch batch, FrameWork [] fws) {
			if (batch == null) {
				throw new ArgumentNullException("Batch");
			}
				
			if (fws == null) {
				throw new ArgumentNullException("FrameWork []");
			}

			if (fws.Length == 0) {
				throw new System.ArgumentException("Array of elements can't be zero", "FrameWork []");
			}

			Batch [] jobs = new Batch[fws.Length];
			for (int i = 0; i < fws.Length; i++) {
				jobs[i] = IOF2Manager.CreateJob(batch, fws[i], (uint)(i + 1));
			}
			return jobs;
		}
		
		/// <summary>
		/// Builds a job from clones of the frames whose FrameWork equals fw, renumbered from 1;
		/// e.g. matches at frames 2, 5 and 7 become frames 1, 2 and 3. Batch and roll fields are
		/// copied, the job number becomes the batch number, and the source batch is left unchanged.
		/// </summary>
		public static Batch CreateJob(Batch batch, FrameWork fw, uint jobNumber) {
			if (batch == null) {
				throw new ArgumentNullException("Batch");
			}
				
			if (fw == null) {
				throw new ArgumentNullException("FrameWork");
			}
			Frame [] frames = batch.Roll.GetFrames(fw);
			// No matching frames means no job.
			if (frames == null) {
				return null;
			}
			Batch job = CreateBatch((uint)frames.Length);
			job.Copy(batch);
			// Roll.Copy leaves the Frame array alone, so the job keeps the array sized by
			// CreateBatch, which the loop below fills.
			job.Roll.Copy(batch.Roll);
			job.Roll.NumberOfFrames = (uint)frames.Length;
			job.BatchNumber = jobNumber.ToString();
			for (int i = 0; i < job.Roll.Frame.Length; i++) {
				frames[i].FrameNumber = (uint)i + 1;
				job.Roll.Frame[i] = frames[i];
			}
			return job;
		}
	
		/// <summary>
		/// Counts distinct LocalProductCode values across frames; duplicates count once, and a
		/// missing or empty frame array gives 0.
		/// </summary>
		public static uint GetNumberOfProductCodes(Batch batch) {
			if (batch == null) {
				throw new ArgumentNullException("batch");
			}
			if (batch.Roll.Frame == null) {
				return 0;
			}
			if (batch.Roll.Frame.Length < 1) {
				return 0;
			}
			Hashtable ht = new Hashtable();
			for (uint i = 0; i < batch.Roll.Frame.Length; i++) {
				if (!ht.Contains( batch.Roll.Frame[i].FrameWork.LocalProductCode)) {
					ht.Add(batch.Roll.Frame[i].FrameWork.LocalProductCode, true );
				}
			}
			return (uint)ht.Count;
		}

		/// <summary>
		/// Returns the distinct FrameWorks by Equals in first-seen order, each cloned with
		/// PrintsRequested reset to 0; e.g. frameworks A, B, A, C give A, B, C. Returns null when
		/// there are no frames.
		/// </summary>
		public static FrameWork [] GetJobs(Batch batch) {
			if (batch == null) {
				throw new ArgumentNullException("batch");
			}
			if (batch.Roll.Frame == null) {
				return null;
			}
			if (batch.Roll.Frame.Length < 1) {
				return null;
			}
			ArrayList fws = new ArrayList();
			FrameWork fw = (FrameWork)batch.Roll.Frame[0].FrameWork.Clone();
			fw.PrintsRequested = 0;
			fws.Add(fw);
			for (uint i = 1; i < batch.Roll.Frame.Length; i++) {
				ulong count = 0;
				foreach (object o in fws) {
					fw = (FrameWork)o;
					if (!fw.Equals(batch.Roll.Frame[i].FrameWork)) {
						count++;
					}
				}
				// Kept only if it differed from every FrameWork already collected.
				if (count == (ulong)(fws.Count)) {
					fw = (FrameWork)batch.Roll.Frame[i].FrameWork.Clone();
					fw.PrintsRequested = 0;
					fws.Add(fw);
				}
			}
			FrameWork [] retFws = null;
			if (fws != null && fws.Count > 0) {
				retFws = new FrameWork [fws.Count];
				for (int i = 0; i < fws.Count; i++) {
					retFws[i] = (FrameWork)fws[i];
				}
			}
			return retFws;
		}

		/// <summary>
		/// Returns the PrintsRequested value shared by all frames, or 0 if any differ or there are
		/// none; e.g. 2, 2, 3 gives 0.
		/// </summary>
		public static uint CommonPrintsRequested(Batch batch) {
			if (batch == null) {
				throw new ArgumentNullException("batch");
			}
			uint printsRequested = 0;
			for (uint i = 0; i < batch.Roll.Frame.Length; i++) {
				if (i == 0) {
					printsRequested = batch.Roll.Frame[i].FrameWork.PrintsRequested;
				} else if (printsRequested != batch.Roll.Frame[i].FrameWork.PrintsRequested) {
					printsRequested = 0;
					break;
				}
			}
			return printsRequested;
		}

		/// <summary>
		/// Returns the image IDs of frames with no file under path, in frame order, or null when
		/// none are missing.
		/// </summary>
		public static string [] CheckImages(Batch batch, string path) {
			if (batch == null) {
				throw new ArgumentNullException("batch");
			}
				
			if (path == null) {
				throw new ArgumentNullException("path");
			}

			ArrayList missingImages = null;
			string imageID = null;
			string imagePath = null;
			for (uint i = 0; i < batch.Roll.Frame.Length; i++) {
				imageID = batch.Roll.Frame[i].ImageID;
				imagePath = Path.Combine(path, imageID);
				imagePath.ToLower();				
				if (!File.Exists(imagePath)) {
					if (missingImages == null) {
						missingImages = new ArrayList();
					}
					missingImages.Add(imageID);
				}
			}
			string [] retMissingImages = null;
			if (missingImages != null) {
				retMissingImages = (string [])missingImages.ToArray(typeof(string));
			}
			return retMissingImages;
		}
		
		/// <summary>
		/// Loads an unencrypted batch; any serializer failure becomes an IOException naming the
		/// file, and Validate afterwards syncs NumberOfFrames with the frames read.
		/// </summary>
		public static Batch Load(string filename) {
			if (filename == null) {
				throw new ArgumentNullException("string");
			}

			Batch batch = null;
			if (File.Exists(filename)) {
				try {
					ObjectXMLSerializer ss = new ObjectXMLSerializer();
					batch = new Batch();
					batch = (Batch)ss.Load(batch, filename);
				} catch {
					throw new IOException(filename + " can't be loaded");
				}
			} else {
				throw new FileNotFoundException(filename + " not found");
			}
			batch.Validate();
			return batch;
		}

		/// <summary>
		/// Loads a batch through IOF2CryptStream over a read-only file stream; the crypt stream is
		/// closed whether or not deserialization succeeds.
		/// </summary>
		public static Batch Load(string filename, string password) {
			if (filename == null) {
				throw new ArgumentNullException("string filename");
			}
			if (password == null) {
				throw new ArgumentNullException("string password");
			}

			Batch batch = null;
			if (File.Exists(filename)) {
				FileStream fs = null;
				IOF2CryptStream cs = null;
				
				try {
					fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
					cs = new IOF2CryptStream(fs, password);
				} catch {
					// If the crypt stream cannot be built, the file handle is closed here because
					// nothing else holds it yet.
					if (fs != null) {
						fs.Close();
					}
					throw new IOException(filename + " can't be loaded");
				}
				try {
					ObjectXMLSerializer ss = new ObjectXMLSerializer();
					batch = new Batch();
					batch = (Batch)ss.Load(batch, cs);
                } catch(Exception ex) {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
					throw new IOException(filename + " can't be loaded");
				} finally {
					cs.Close();
				}
			} else {
				throw new FileNotFoundException(filename + " not found");
			}
			batch.Validate();
			return batch;
		}

		/// <summary>
		/// Validates first, so the saved NumberOfFrames matches the frame array.
		/// </summary>
		public static void Save(string filename, Batch batch) {
			if (filename == null) {
				throw new ArgumentNullException("filename");
			}
			if (filename.Length == 0) {
				throw new ArgumentException("Invalid file name", "filename");
			}
			if (batch == null) {
				throw new ArgumentNullException("batch");
			}
			batch.Validate();
			try {		
				ObjectXMLSerializer ss = new ObjectXMLSerializer();
				ss.Save(batch, filename);
			} catch {
				throw new IOException(filename + " can't be saved");
			}
		}

		/// <summary>
		/// Like the plain Save, but writes through IOF2CryptStream; FileMode.Create replaces an
		/// existing file.
		/// </summary>
		public static void Save(string filename, string password, Batch batch) {
			if (filename == null) {
				throw new ArgumentNullException("filename");
			}
			if (filename.Length == 0) {
				throw new ArgumentException("Invalid file name", "filename");
			}
			if (password == null) {
				throw new ArgumentNullException("password");
			}
			if (batch == null) {
				throw new ArgumentNullException("batch");
			}
			batch.Validate();
			FileStream fs = null;
			IOF2CryptStream cs = null;
			try {
				fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
				cs = new IOF2CryptStream(fs, password);
			} catch {
				if (fs != null) {
					fs.Close();
				}
				throw new IOException(filename + "can't be created");
			}
			try {
				ObjectXMLSerializer ss = new ObjectXMLSerializer();
				ss.Save(batch, cs);
			} catch {
				throw new IOException(filename + " can not be saved");
			} finally {
				cs.Close();
			}
		}
	}

	/// <summary>
	/// Serialized roll data: dealer and customer details plus the frames.
	/// </summary>
	public class Roll {

		/// <summary>
		/// Runs after the null field initializers, so every text field starts as an empty string.
		/// </summary>
		public Roll() {
			DealerName = "";
			EnvelopeNumber = "";
			CustomerFirstName = "";
			CustomerLastName = "";
			CustomerAddressLine1 = "";
			CustomerAddressLine2 = "";
			CustomerAddressLine3 = "";
			CustomerCity = "";
			CustomerStateOrProvince = "";
			CustomerPostalCode = "";
			CustomerTelephoneNumber = "";
			CustomerEmailAddress = "";
		}

		[XmlElement("NumberOfFrames")]
		public uint NumberOfFrames;

		[XmlElement("DealerName")]
		public string DealerName = null;

		[XmlElement("EnvelopeNumber")]
		public string EnvelopeNumber = null;

		[XmlElement("CustomerFirstName")]
		public string CustomerFirstName = null;

		[XmlElement("CustomerLastName")]
		public string CustomerLastName = null;

		[XmlElement("CustomerAddressLine1")]
		public string CustomerAddressLine1 = null;

		[XmlElement("CustomerAddressLine2")]
		public string CustomerAddressLine2 = null;

		[XmlElement("CustomerAddressLine3")]
		public string CustomerAddressLine3 = null;

		[XmlElement("CustomerCity")]
		public string CustomerCity = null;

		[XmlElement("CustomerStateOrProvince")]
		public string CustomerStateOrProvince = null;

		[XmlElement("CustomerPostalCode")]
		public string CustomerPostalCode = null;

		[XmlElement("CustomerTelephoneNumber")]
		public string CustomerTelephoneNumber = null;

		[XmlElement("CustomerEmailAddress")]
		public string CustomerEmailAddress = null;

		[XmlElement("Frame", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public Frame [] Frame = null;

		/// <summary>
		/// Copies scalar fields only; Frame is left untouched, and a null roll is ignored.
		/// </summary>
		public void Copy(Roll roll) {
			if (roll == null) {
				return;
			}
			this.DealerName = roll.DealerName;
			this.EnvelopeNumber = roll.EnvelopeNumber;
			this.NumberOfFrames = roll.NumberOfFrames;
			this.CustomerFirstName = roll.CustomerFirstName;
			this.CustomerLastName = roll.CustomerLastName;
			this.CustomerAddressLine1 = roll.CustomerAddressLine1;
			this.CustomerAddressLine2 = roll.CustomerAddressLine2;
			this.CustomerAddressLine3 = roll.CustomerAddressLine3;
			this.CustomerCity = roll.CustomerCity;
			this.CustomerStateOrProvince = roll.CustomerStateOrProvince;
			this.CustomerPostalCode = roll.CustomerPostalCode;
			this.CustomerTelephoneNumber = roll.CustomerTelephoneNumber;
			this.CustomerEmailAddress = roll.CustomerEmailAddress;
		}

		/// <summary>
		/// Returns clones of the frames whose FrameWork equals fw, so callers can renumber them
		/// freely; null when fw or the frame array is missing, empty or unmatched.
		/// </summary>
		public Frame [] GetFrames(FrameWork fw) {			
			if (fw == null) {
				return null;
			}
			if (Frame == null) {
				return null;
			}
			if (Frame.Length == 0) {
				return null;
			}
			ArrayList array = null;
			Frame frame = null;
			for (int i = 0; i < Frame.Length; i++) {
				if (Frame[i].FrameWork.Equals(fw)) {
					frame = (Frame)Frame[i].Clone();
					if (array == null) {
						array = new ArrayList();
					}
					array.Add(frame);
				}
			}
			Frame [] retFrames = null;
			if (array != null && array.Count > 0) {
				retFrames = new Frame[array.Count];
				for (int i = 0; i < array.Count; i++) {
					retFrames[i] = (Frame)array[i];
				}
			}
			return retFrames;
		}

		/// <summary>
		/// Makes the roll consistent after loading: ensures an array exists, sets NumberOfFrames to
		/// its length and validates each frame.
		/// </summary>
		public void Validate() {
			// A roll without frame elements loads with no array.
			if (Frame == null) {
				Frame = new Frame[0];
			}
			if (NumberOfFrames != Frame.Length) {
				NumberOfFrames = (uint)Frame.Length;
			}
			for (int i = 0; i < Frame.Length; i++) {
				Frame[i].Validate();
			}
		}
	}
}
