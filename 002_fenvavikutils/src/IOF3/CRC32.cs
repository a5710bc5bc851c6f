using System;

namespace fenvavik.utils.IOF3 {
	
	/// <summary>
	/// This is a C# implementation of CRC-32.  You can use this class to compute a 32-bit CRC
	/// on an arbitrary block of data, or any file.  Care should be taken for extremely long blocks
	/// or when working with a threading or multiprocessing application as it is non-reentrant, and
	/// the CRC table is computed dynamically at initialization.  It is recommended that returned
	/// values be validated by checking the length of the returned array.  (This class only works
	/// with MAX_INT as the byte array length)
	/// </summary>
	public sealed class CRC32 {

		/// <summary>
		/// This is fixed by the polynomial used;  currently 256 * sizeof(uint)
		/// </summary>
		public const int TABLE_SIZE = 256; 

		/// <summary>
		/// If the default table is requested, we've got this value to init with
		/// </summary>
		[CLSCompliant(false)]
		public const uint STANDARD_POLYNOMIAL = 0xedb88320;

		/// <summary>
		/// All state is static and shared: Init rewrites this one table in place while other
		/// threads may be reading it.
		/// </summary>
		private static uint[] table;
		private static uint polynomial;
		private static bool  initialized;

		/// <summary>
		/// Private Constructor;  we don't want anyone to get a real instance of
		/// this class using ctor, so make it >private<
		/// </summary> 
		private CRC32() { }

		/// <summary>
		/// Only allocates the table. Crc32(byte[]) throws until Init is called.
		/// </summary>
		static CRC32() {
			table = new uint[TABLE_SIZE];
			polynomial = STANDARD_POLYNOMIAL;
		}

		/// <summary>
		/// Test flag indicating whether or not the table has been initialized
		/// </summary>
		public static bool Initialized {
			get {
				return initialized;
			}
		}

		/// <summary>
		/// The polynomial being used.  This value is of little use, excepting to re-key
		/// a given table so you can reproduce a set of calculations
		/// </summary>
		[CLSCompliant(false)]
		public static uint Polynomial {
			get {
				return polynomial;
			}
		}

		/// <summary>
		/// Create a crc table using a specified polynomial.  Only useful if you need
		/// to reproduce CRC values encoded with a different polynomial.  Should usually be called
		/// before calculating CRC checksums, since the routines here rebuild the table when their
		/// called if the class is considered "uninitialized" - which is should be if you're fetching
		/// a different poly's code
		/// </summary>
		/// <param name="Polynomial">unsigned int value of polynomial to use</param>
		[CLSCompliant(false)]
		public static void Init(uint Polynomial) {
			polynomial = Polynomial;
			uint i,j;
			uint crc32;
			for(i = 0; i < TABLE_SIZE; i++) {
				crc32 = i;
				// Reflected form: shift right and XOR the polynomial when the low bit is set, once
				// for each of the 8 bits.
				for( j = 8; j > 0;j-- ) {
					if( ( crc32 & 1 ) != 0 ) {
						crc32 = (crc32>>1) ^ polynomial;
					}
					else { 
						crc32 >>= 1;
					}
				}
				table[i] = crc32;
			}
			initialized = true;
		}

		/// <summary>
		/// Create a crc table using a specified integral polynomial.  Only useful if you need
		/// to reproduce CRC values encoded with a different polynomial.  Should usually be called
		/// before calculating CRC checksums, since the routines here rebuild the table when their
		/// called if the class is considered "uninitialized" - which is should be if you're fetching
		/// a different poly's code
		/// </summary>
		/// <param name="Polynomial">The bits of the value are reinterpreted as an unsigned polynomial.</param>
		public static void Init(int Polynomial) {
			// The bits are reinterpreted, not the value. For example, -306674912 becomes
			// 0xEDB88320.
			byte[] b = BitConverter.GetBytes(Polynomial);
			uint p = BitConverter.ToUInt32(b, 0);
			Init(p);
		}
		
		/// <summary>
		/// Create a crc table using a specified long polynomial.  Only useful if you need
		/// to reproduce CRC values encoded with a different polynomial.  Should usually be called
		/// before calculating CRC checksums, since the routines here rebuild the table when their
		/// called if the class is considered "uninitialized" - which is should be if you're fetching
		/// a different poly's code
		/// </summary>
		/// <param name="Polynomial">Used to compute the table.  Only the low order 32 bits of the
		/// polynomial should be used.  The upper 32 bits are ignored, so be aware of sign truncation.
		/// </param>
		public static void Init(long Polynomial) {
		
			// Keeps the low 32 bits only. For example, 0x1EDB88320 becomes 0xEDB88320.
			uint p = (uint)(Polynomial & uint.MaxValue);
			Init(p);

		}
		
		/// <summary>
		/// Rebuild the table using the standard polynomial.
		/// </summary>
		public static void Init() {
			Init(STANDARD_POLYNOMIAL);
		}

		/// <summary>
		/// The heart of this class;  computes the CRC-32 of a block of memory
		/// </summary>
		/// <param name="data">A block of memory</param>
		/// <returns>A CRC hash for the given block</returns>
		public static uint Crc32(byte[] data) {	
			if(!initialized) {
				throw new InvalidOperationException("You must initialize the CRC table before attempting to calculate the check on data.");
			}
			uint ret=0;
			uint length = (uint)data.Length;
			uint iterations;
			uint crc32;
			// Starts at all ones and is inverted at the end. With the standard polynomial,
			// "123456789" gives 0xCBF43926.
			crc32 = uint.MaxValue;
			for( iterations = 0; iterations < length; iterations++) {
				crc32 = (crc32>>8)^(table[(data[iterations])^(crc32 & 0xff)]);
			}
			ret = crc32 ^ uint.MaxValue;
			return ret;
		}

		/// <summary>
		/// Calculate a crc for a string using ASCII encoding
		/// </summary>
		public static uint Crc32(string data) {
			// ASCII encoding turns non-ASCII characters into '?', so different strings can share a
			// CRC.
			return Crc32(data, System.Text.Encoding.ASCII);
		}
		
		/// <summary>
		/// A string encoded with IBM437, UTF7, UTF8, UTF16 and so forth probably won't generate
		/// a valid CRC unless you KNOW what you're doing.  This is useful for calculating hashes
		/// for passwords though.
		/// </summary>
		public static uint Crc32(string data, System.Text.Encoding encoding) {
			byte[] x = encoding.GetBytes(data);
			return Crc32(x);
		}

		/// <summary>
		/// Will return a CRC hash for a given filename. Easy way to get a checksum of a file.
		/// </summary>
		/// <param name="file">The full path name of an existing, readable file.  For very large files, 
		/// this may never return as it'll try to allocate enough room to store the whole file in memory.
		/// </param>
		[Obsolete("Usar Fenvavik.Util.Algoritmos.CRC32.Crc32FromFile. No se recomienda usar ya que para ficheros grandes provoca un OutOfMemory. Se tendría que hacer una nueva como la de QRT Fenvavik.Util.Algoritmos.CRC32.Crc32FromFile que abre el stream y lo lee sin cargarlo en memoria a medida que calcula el CRC", false)]
		public static uint Crc32FromFile(string file) {
			byte[] p;
			using(System.IO.FileStream s = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read)) {
				p = new byte[s.Length];
				s.Read(p, 0, (int)s.Length);
			}
			// Unlike Crc32(byte[]), this overload initializes the table on demand with the
			// standard polynomial.
			if( !initialized ) {
				Init();
			}
			return Crc32(p);
		}

	}


}
