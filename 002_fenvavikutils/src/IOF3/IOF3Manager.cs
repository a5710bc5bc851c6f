using System;
using System.IO;

using fenvavik.utils.IOF;
using fenvavik.utils.IOF2;

namespace fenvavik.utils.IOF3
{
	/// <summary>
	/// Static entry points that load, save, convert and check order files; every load and save path
	/// runs ValidateAll on the order before returning or writing it.
	/// </summary>
	public class IOF3Manager
	{

		/*
		 *	Constructor
		 */
		public IOF3Manager()
		{
		}

		/*
		 *	Load an IOF3 from a non protected file
		 */
		public static IOF3 Load(string filename)
		{
			IOF3 IOF = null;

			if (filename == null) {
				throw new ArgumentNullException( "string" );
			} 

			// file exists?
			if(File.Exists(filename))
			{

				// Try IOF3 XML
				ObjectXMLSerializer OBJS = new ObjectXMLSerializer();
				IOF = new IOF3();
				try
				{
					// Any failure here, including a file in the older format, is swallowed so the
					// IOF2 import below gets a chance.
					IOF = (IOF3)(OBJS.Load(IOF, filename));
				}
				catch(Exception)
				{
						IOF = null;
				}

				// try IOF2
				if(IOF == null){
					try
					{
						// The older-format reader is only reached when the IOF3 parse failed, and
						// any error from it becomes one IOException for the file.
						IOF = ImportIOF2(filename);
					}
					catch
					{
						IOF = null;
						throw new IOException(filename + " can't be loaded");
					}
				}
			}
			else
			{
				throw new FileNotFoundException(filename + " not found");
			}

			// IOF can only be null here if the IOF2 import returned null without throwing, so
			// ValidateAll is skipped in that case.
			if(IOF != null)
			{
				IOF.ValidateAll();
			}

			return IOF;
		}


		/*
		 *	Load an IOF3 from a protected file
		 */
		public static IOF3 Load(string filename,string password)
		{
			IOF3 IOF = null;

			if (filename == null)
				throw new ArgumentNullException( "string filename" );

			if (password == null)
				throw new ArgumentNullException( "string password" );

			// file exists?
			if(File.Exists(filename))
			{
				FileStream      FS=null;
				IOF2CryptStream CFS=null;
				// Create the crypt stream
				ObjectXMLSerializer OBJS = new ObjectXMLSerializer();

				// The password stream is built before any parse attempt; a failure opening the
				// file or building the stream is reported as a load failure.
				try{
					// First try to load the IOF3
					FS = new FileStream(filename,FileMode.Open,FileAccess.Read);
					CFS = new IOF2CryptStream(FS,password);
				}catch{
					if(FS != null)
						FS.Close();

					throw new IOException(filename + " can't be loaded");
				}

				// Try IOF3
				IOF = new IOF3();
				try{
					// The crypt stream is closed in the finally block whether or not the parse
					// succeeds, so the IOF2 fallback below must open the file again by name.
					IOF = (IOF3)(OBJS.Load(IOF,CFS));
				}catch{
					IOF = null;
				}finally{
					CFS.Close();
				}

				// Try IOF2
				if(IOF == null){
					try{
						// The fallback reads the file again with the same password through the
						// IOF2 reader rather than reusing the closed stream.
						Batch b = IOF2Manager.Load(filename,password);
						IOF = ImportIOF2(b);
					}catch{
						IOF = null;
						throw new IOException(filename + "can't not be loaded");				
					}
				}
			}
			else
			{
				throw new FileNotFoundException(filename + " not found");
			}

			if(IOF != null)
			{
				IOF.ValidateAll();
			}

			return IOF;
		}

		/*
		 *	Save an IOF3
		 */
		public static bool Save(string filename, IOF3 iof)
		{
			if (filename == null)
				throw new ArgumentNullException("string");

			if (filename.Length == 0)
				throw new ArgumentException("Invalid file name", "filename");

			if (iof == null)
				throw new ArgumentNullException("IOF3");

			// ValidateAll runs before serialising, so the caller's object may be changed by saving
			// it.
			iof.ValidateAll();

			bool result = false;
			try
			{
				ObjectXMLSerializer OBJS = new ObjectXMLSerializer();
				result = OBJS.Save(iof,filename);
			}
			catch
			{
				throw new IOException(filename + " can't be saved");
			}

			return result;
		}

		/*
		 *	Save an IOF3 protected file
		 */
		public static bool Save(string filename,string password,IOF3 iof)
		{
			if (filename == null)
				throw new ArgumentNullException( "string filename" );

			if (password == null)
				throw new ArgumentNullException( "string password" );

			if (filename.Length == 0)
				throw new ArgumentException("Invalid file name", "filename");

			if (iof == null)
				throw new ArgumentNullException("IOF3");

			iof.ValidateAll();

			bool result = false;
			FileStream FS=null;
			IOF2CryptStream CFS=null;

			// FileMode.Create truncates an existing file before anything is written, so a failed
			// save can leave an empty or partial file.
			try{
				FS = new FileStream(filename,FileMode.Create,FileAccess.Write);
				CFS = new IOF2CryptStream(FS,password);
			}catch{
				if(FS != null)
					FS.Close();
				throw new IOException(filename + "can't be created");
			}

			try{
				ObjectXMLSerializer OBJS = new ObjectXMLSerializer();
				result = OBJS.Save(iof,CFS);
			}catch{
				throw new IOException(filename + " can't be saved");
			}finally{
				CFS.Close();
			}

			return result;
		}

		/*
		 *	Import an IOF2 into IOF3
		 */
		public static IOF3 ImportIOF2(Batch iof2)
		{
			if (iof2 == null)
				throw new ArgumentNullException("Batch");

			IOF3 iof = new IOF3();

			// Fill the DealerData
			iof.DealerData.ID				= iof2.NumeroCliente;
			// IOF2 fields map one to one onto the dealer data; the source field names are kept as
			// they stand.
			iof.DealerData.SourceComputerName		= iof2.NombreMaquina;
			iof.DealerData.SourceComputerID			= iof2.ID;
			iof.DealerData.SourceDeviceType			= iof2.SourceDeviceType;
			iof.DealerData.SoftwareVersion			= iof2.SoftwareVersion;

			// Electronics
			iof.DealerData.FirstName			= iof2.Nombre;
			iof.DealerData.Name					= iof2.Roll.DealerName;


			// Fill only Customer address
			iof.CustomerData.FirstName			= iof2.Roll.CustomerFirstName;
			iof.CustomerData.LastName			= iof2.Roll.CustomerLastName;
			iof.CustomerData.Address			= iof2.Roll.CustomerAddressLine1;
			// Electronics
			if(iof2.Roll.CustomerAddressLine2.Length > 0)
				iof.CustomerData.Address			= iof.CustomerData.Address + " / " + iof2.Roll.CustomerAddressLine2;
			// Each extra address line is appended with " / ".
			if(iof2.Roll.CustomerAddressLine3.Length > 0)
				iof.CustomerData.Address			= iof.CustomerData.Address + " / " + iof2.Roll.CustomerAddressLine3;

			iof.CustomerData.City				= iof2.Roll.CustomerCity;
			iof.CustomerData.PostalCode			= iof2.Roll.CustomerPostalCode;
			iof.CustomerData.Province			= iof2.Roll.CustomerStateOrProvince;
			iof.CustomerData.TelephoneNumber	= iof2.Roll.CustomerTelephoneNumber;
			iof.CustomerData.Email				= iof2.Roll.CustomerEmailAddress;

			// Parse IOF2 string to IOFDateTime object
			iof.OrderData.DealerOrderNumber		= iof2.BatchNumber;
			// ParseIOF2DateTime returns null on a wrongly shaped string, which is replaced by an
			// empty IOFDateTime below; it throws on a non-numeric part.
			iof.OrderData.CreationDateAndTime	= ParseIOF2DateTime(iof2.CreationDateAndTime);

			// In the case that ParseIOF2DateTime returns null
			if(iof.OrderData.CreationDateAndTime == null)
					iof.OrderData.CreationDateAndTime = new IOFDateTime();


			// Is necessary create the first Job in other way. Jobs are created in CreateJobs() funtion

			// first the frames
			if(iof2.Roll.Frame != null)
			{
				for(int i = 0; i < iof2.Roll.Frame.Length; i++)
				{
					// A return of 0 from GetFrame is taken as "not yet added", so each ImageID
					// produces one frame even if it appears more than once.
					if(iof.OrderData.GetFrame(iof2.Roll.Frame[i].ImageID) == 0){
						fenvavik.utils.IOF.Frame frame = iof.OrderData.AddNewFrame();
						frame.ImageID = iof2.Roll.Frame[i].ImageID;
						frame.ImageName = frame.ImageID;
					}
				}
			}


			// Get a list of jobs
			fenvavik.utils.IOF2.FrameWork[] ListOfJobsToCreate = IOF2Manager.GetJobs(iof2);

			// Calculte the jobs to create
			Batch[] SortedBatchList = IOF2Manager.CreateJobs(iof2,ListOfJobsToCreate);

			// Each sorted batch becomes one job; job-level settings are taken from its first
			// frame, so every batch must hold at least one frame.
			if(SortedBatchList != null)
			{
				// Due to the IOF2 structure, the Color Object can be filled with WHITE color in default
				IOFColor whiteColor = new IOFColor();
				// IOF2 holds no border colour, so every job gets the same white colour object.
				whiteColor.Red=255;
				whiteColor.Blue=255;
				whiteColor.Green=255;
				whiteColor.ColorDescription="White";

				string[] ScreenSize = null;

				// Create a list of jobs
				for(int j = 0; j < SortedBatchList.Length; j++)
				{
					// Get new Job
					Job job = iof.OrderData.AddNewJob();

					// First Fill Framwork
					fenvavik.utils.IOF2.FrameWork frameIOF2 = SortedBatchList[j].Roll.Frame[0].FrameWork;
					job.FrameWork.LocalProductCode 			= frameIOF2.LocalProductCode;
					job.FrameWork.LocalProductCodeDescription 	= frameIOF2.LocalProductCodeDescription;

					job.FrameWork.PaperSurface			= frameIOF2.PaperSurface;

					job.FrameWork.PrintWidth			= frameIOF2.PrintWidth;
					job.FrameWork.PrintHeight			= frameIOF2.PrintHeight;

					job.FrameWork.AccountingCode = "";

					// With both sizes zero the size is read from PrintFormat as "WIDTHxHEIGHT".
					// For example "102x152" gives width 102 and height 152. A parse failure leaves
					// both at 0.
					if(frameIOF2.PrintHeight == 0 && frameIOF2.PrintWidth == 0)
					{
						// PrintFormat string has the formatin format nnnxnnn
						// Sometimes (i.e. in JREPRO) the IOF2 has no PrintHeight or PrintWidth tags but PrintFormat tag
						ScreenSize = frameIOF2.PrintFormat.Split(new char[]{'x'});
						try{
							job.FrameWork.PrintWidth = System.UInt32.Parse(ScreenSize[0]);
							job.FrameWork.PrintHeight = System.UInt32.Parse(ScreenSize[1]);
						}catch(Exception){
						}
					}

					job.FrameWork.WorkType				= "PRINT";

					if(string.IsNullOrEmpty(frameIOF2.FormatAdjust))
					{
						// ImageFillFlag 1 means BESTFIT, while 0 or any other value means FILL.
						if(frameIOF2.ImageFillFlag == 0)
							job.FrameWork.ProductAdjust			= "FILL";
						else if(frameIOF2.ImageFillFlag == 1)
							job.FrameWork.ProductAdjust			= "BESTFIT";
						else
							job.FrameWork.ProductAdjust			= "FILL";
					} else {
						// The keyword checks run in order and the first match wins. Only the first
						// two ignore case. A "0" anywhere in the string is checked before "1", so
						// a value holding both gives FILL.
						if(frameIOF2.FormatAdjust.ToUpper().IndexOf("RECORTAR") != -1)
							job.FrameWork.ProductAdjust			= "FILL";
						else if(frameIOF2.FormatAdjust.ToUpper().IndexOf("ENCAJAR") != -1)
							job.FrameWork.ProductAdjust			= "BESTFIT";
						else if(frameIOF2.FormatAdjust.IndexOf("Encuadrar_SinMargen") != -1)
							job.FrameWork.ProductAdjust			= "FILL";
						else if(frameIOF2.FormatAdjust.IndexOf("ConBandasBlancas_SinMargen") != -1)
							job.FrameWork.ProductAdjust			= "BESTFIT";
						else if(frameIOF2.FormatAdjust.IndexOf("0") != -1)
							job.FrameWork.ProductAdjust			= "FILL";
						else if(frameIOF2.FormatAdjust.IndexOf("1") != -1)
							job.FrameWork.ProductAdjust			= "BESTFIT";
						else
							job.FrameWork.ProductAdjust			= "FILL";
					}

					job.FrameWork.BorderWidth			= frameIOF2.WhiteBorderWidth;
					job.FrameWork.BorderColor			= whiteColor;

					// then the prints
					Print aPrint = null;
					for(int k = 0; k< SortedBatchList[j].Roll.Frame.Length;k++)
					{
						// Fill Print
						aPrint = new Print();
						// Print numbers start at 1 and follow the frame order within the batch.
						aPrint.Number					= (uint)(k+1);
						aPrint.PrintsRequested			= SortedBatchList[j].Roll.Frame[k].FrameWork.PrintsRequested;
						// The print refers to the frame by the value GetFrame returns for its
						// ImageID, matching the frames added above.
						aPrint.FrameID					= iof.OrderData.GetFrame( SortedBatchList[j].Roll.Frame[k].ImageID );

						if(string.IsNullOrEmpty(SortedBatchList[j].Roll.Frame[k].FrameWork.FormatAdjust))
						{
							if(SortedBatchList[j].Roll.Frame[k].FrameWork.ImageFillFlag == 0)
								aPrint.ProductAdjust			= "FILL";
							else if(SortedBatchList[j].Roll.Frame[k].FrameWork.ImageFillFlag == 1)
								aPrint.ProductAdjust			= "BESTFIT";
							else
								aPrint.ProductAdjust			= "FILL";
						} else {
							// These are the same adjust rules as the job level, applied to each
							// frame, so a print can differ from its job.
							if(SortedBatchList[j].Roll.Frame[k].FrameWork.FormatAdjust.ToUpper().IndexOf("RECORTAR") != -1)
								aPrint.ProductAdjust			= "FILL";
							else if(SortedBatchList[j].Roll.Frame[k].FrameWork.FormatAdjust.ToUpper().IndexOf("ENCAJAR") != -1)
								aPrint.ProductAdjust			= "BESTFIT";
							else if(SortedBatchList[j].Roll.Frame[k].FrameWork.FormatAdjust.IndexOf("Encuadrar_SinMargen") != -1)
								aPrint.ProductAdjust			= "FILL";
							else if(SortedBatchList[j].Roll.Frame[k].FrameWork.FormatAdjust.IndexOf("ConBandasBlancas_SinMargen") != -1)
								aPrint.ProductAdjust			= "BESTFIT";
							else if(SortedBatchList[j].Roll.Frame[k].FrameWork.FormatAdjust.IndexOf("0") != -1)
								aPrint.ProductAdjust			= "FILL";
							else if(SortedBatchList[j].Roll.Frame[k].FrameWork.FormatAdjust.IndexOf("1") != -1)
								aPrint.ProductAdjust			= "BESTFIT";
							else
								aPrint.ProductAdjust			= "FILL";
						}

						job.PrintList.Add(aPrint);
					}
				}
			}

			return iof;
		}


		/*
		 *	Import an IOF2 file into IOF3. The file is a non protected file
		 */
		public static IOF3 ImportIOF2(string filename)
		{
			if (filename == null)
				throw new ArgumentNullException("string");

			Batch iof2 = IOF2Manager.Load(filename);
			IOF3 iof = ImportIOF2(iof2);

			return iof;
		}


		/*
		 *	Parses an IOF2 date string and return an IOFDateTime object
		 */
		public static IOFDateTime ParseIOF2DateTime(string dateTime)
		{
			if (dateTime == null)
				throw new ArgumentNullException("string");

			//	Creation Date Time
			//	24.06.2005: 11:45:36

			string[] dateSplitted = dateTime.Split(new char[]{'.',':',' '}, StringSplitOptions.RemoveEmptyEntries);

			IOFDateTime IOFdt = null;
			// Splitting on '.', ':' and ' ', empty parts dropped, must give exactly six parts. For
			// example "24.06.2005: 11:45:36" gives day 24, month 6, year 2005 and 11:45:36. Any
			// other count returns null.
			if(dateSplitted != null && dateSplitted.Length == 6){
				IOFdt = new IOFDateTime();
				IOFdt.Day = (uint)int.Parse(dateSplitted[0]);
				IOFdt.Month = (uint)int.Parse(dateSplitted[1]);
				IOFdt.Year = int.Parse(dateSplitted[2]);
				IOFdt.Hour = (uint)int.Parse(dateSplitted[3]);
				IOFdt.Minute = (uint)int.Parse(dateSplitted[4]);
				IOFdt.Second = (uint)int.Parse(dateSplitted[5]);

			}

			return IOFdt;
		}


		/*
		 *	Check if an IOF3 order files are missed or corrupted given the orderDir
		 *	Returns:
		 * 	  0 -> IOF OK
		 *	 -1 -> IOF Order files missing
		 * 	 -2 -> IOF Order files corrupted. File sizes are different.
		 * 	 -3 -> IOF Order files corrupted. CRC signatures are different.
		 *
		 */
		public static int CheckIOF3OrderImages(IOF3 order,string orderDir,ref string filename)
		{
			// Frames are checked in order and the first failure stops the check. Its ImageID is
			// written to filename, which is left untouched on success.
			fenvavik.utils.IOF.Frame [] frames = order.OrderData.GetFrames();

			string fileToCheck;

			// Check if all files exist
			foreach(fenvavik.utils.IOF.Frame f in frames){

				// Get filename
				fileToCheck = Path.Combine(orderDir, f.ImageID);

				// Check if file exists
				if(File.Exists(fileToCheck)){

					// Check the size first

					// if file size is -1 means that the file was added to the Package without knowing it size.
					// This should be a really bizarre case
					if(f.FileSize != -1 && f.FileSize != new FileInfo(fileToCheck).Length){
						// Set the file name
						filename = f.ImageID;

						// Return presumed file corruption
						return -2;
					}

					// Check the CRC algorithm
					// Without CRC, the file can't be checked
					if(f.CRC32 != ""){

						// Calculate CRC
						if(f.CRC32 != CRC32.Crc32FromFile(fileToCheck).ToString()){

							// Set the file name
							filename = f.ImageID;

							// Return presumed file corruption
							return -3;
						}
					}
				}else{

					// Set the file name
					filename = f.ImageID;

					// Return file error
					return -1;
				}
			}

			// No error. Hurray!!
			return 0;

		}


		/*
		 *	Check if an IOF3 order files are missed or corrupted given the orderDir
		 *	Returns:
		 * 	  0 -> IOF OK
		 *	 -1 -> IOF Order files missing
		 * 	 -2 -> IOF Order files corrupted. File sizes are different.
		 * 	 -3 -> IOF Order files corrupted. CRC signatures are different.
		 *
		 *	See CheckIOF3OrderImages. This function checks if actually IMX have been stored insted of any other format indicated in the IOF.
		 *
		 */
		public static int CheckIOF3OrderImagesIMXCompatible(IOF3 order,string orderDir,ref string filename)
		{
			fenvavik.utils.IOF.Frame [] frames = order.OrderData.GetFrames();

			string fileToCheck;

			// Check if all files exist
			foreach(fenvavik.utils.IOF.Frame f in frames){
				// Get filename
				fileToCheck = Path.Combine(orderDir, f.ImageID);

				// Check if the extension has changed to IMX
				if(!File.Exists(fileToCheck))
					fileToCheck = Path.ChangeExtension(fileToCheck,".imx");

				// Check if file exists
				if(File.Exists(fileToCheck)){

					// Check the size first

					// if file size is -1 means that the file was added to the Package without knowing it size.
					// This should be a really bizarre case
					if(f.FileSize != -1 && f.FileSize != new FileInfo(fileToCheck).Length){
						// Set the file name
						filename = f.ImageID;

						// Return presumed file corruption
						return -2;
					}

					// Check the CRC algorithm
					// Without CRC, the file can't be checked
					if(f.CRC32 != ""){

						// Calculate CRC
						if(f.CRC32 != CRC32.Crc32FromFile(fileToCheck).ToString()){

							// Set the file name
							filename = f.ImageID;

							// Return presumed file corruption
							return -3;
						}
					}
				}else{

					// Set the file name
					filename = f.ImageID;

					// Return file error
					return -1;
				}
			}

			// No error. Hurray!!
			return 0;

		}
	}
}
