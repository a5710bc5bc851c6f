using System;
using System.Collections;
using System.Runtime.InteropServices;  // for DLL import

namespace fenvavik.utils
{
	/// <summary>
	/// Processor identification and classification.
	/// </summary>
	/// 
	/// The following information was taken from the official Intel documentation. 
	/// 
	/// The value of Extended Family is only defined when the value of Family ID is 15. 
	/// 
	/// Family ID   Model	Extended Family ID Processor Type 
	///  4	- - - -	                                    486 Processor Series 
	///  5	- 0	       -	                            Pentium® Processor 60/66 MHz 
	///  5	- 1	       -	                            Pentium® Processor 75/90/100/120/133/150/166/200 MHz 
	///  5	- 2	       -	                            Pentium® Processor 120/133/150/166/200 MHz with MMX™ technology 
	///  5	- 4	       -	                            Mobile Pentium® Processor 75/90/100/120/133/150/166 MHz 
	///  5	- 7	       -	                            Mobile Pentium® Processor 120/133/150/166 MHz with MMX™ technology 
	///  5	- 8	       -	                            Pentium® Processor 75/90/100/120/133/150/166/200 MHz with MMX™ technology 
	///  5 - 9	                                    Intel® Quark™ X1000 Processor 
	///  6	- 0	       -	                            Pentium® Pro Processor 
	///  6	- 1	       -	                            Pentium® Pro Processor 
	///  6	- 3	       -	                            Pentium® II Processor, model 3 
	///  6	- 5	       -	                            Pentium® II Processor, model 5 or Intel® Celeron® processor 
	///  6	- 6	       -	                            Mobile Pentium® II Processor 
	///  6	- 7	       -	                            Pentium® III Processor (0.25 micron process technology) 
	///  6	- 8	       -	                            Pentium® III Processor (0.18 micron process technology) 
	///  6	- A	       -                               Pentium® III Xeon® Processor (0.18 micron process technology with 1 or 2MB Level 2 cache) 
	///  6	- B	       -	                            Pentium® III Processor (0.13 micron process technology) 
	///  6	- 9	       -	                            Intel Celeron® M processor 
	///  6	- D	       -	                            Pentium® M processor on 90 nm process with 2-MB L2 cache 
	///  6	- E	       -	                            Intel® Core Duo processor and Intel® Core Solo processor on 65 nm process 
	/// 6 - F                                           Intel® Core 2 Duo processor 2-MB shared L2 cache Intel® Xeon® 5100 series processor 4-MB shared L2 cache Intel® Xeon® 3000 series processor 4-MB shared L2 cache 
	/// 6 - 15	                                        Intel® Core 2 Solo processor 1-MB L2 cache 
	/// 6 - 17                                          Intel® Xeon® processor 5200, 5400 series Intel® Core 2 Quad processor (45nm) 6-MB or 12MB L2 cache Intel® Core 2 Extreme processor QX9000 series 12-MB L2 cache 
	/// 6 - 1C                                          Intel® Atom™ processor 230 series, 330 series 
	/// 
	///  7	0	-	                                    Intel® Itanium® processor 
	/// 15	0	    0	                                Intel® Pentium® 4 processor (130 nm process technology) 
	/// 15	1	    0	                                Intel® Pentium® 4 processor (130 nm process technology) 
	/// 15	2	    0	                                Intel® Pentium® 4 processor (130 nm process technology) 
	/// 15	3	    0	                                Intel® Pentium® 4 processor (90 nm process technology), 1M cache 
	/// 15	3	    0	                                Intel® Pentium® 4 processor (90 nm process technology), 2M cache 
	/// 15	4	    0	                                Intel® Pentium® 4 processor (90 nm process technology), 1M cache 
	/// 15	4	    0	                                Intel® Pentium® 4 processor (90 nm process technology), 2M cache 
	/// 15	6	    0	                                Intel® Pentium® 4 processor (65 nm process technology), 2M cache 
	/// 15	-	    0	                                Intel® Pentium® D processor 
	/// 15	-	    3	                                Intel® Pentium® 4 processor, 2M cache, model 3 
	/// 15	-	    4	                                Intel® Pentium® 4 processor, 2M cache, model 4 
	/// 
	///  6	D	    0	                                Intel Xeon® processor MP 
	/// 15	0	    1	                                Intel® Itanium® 2 processor 
	/// 15	1	    1	                                Intel® Itanium® 2 processor on 130 nm process technology or Intel® Itanium® 2 processor on 130 nm process technology with 6M cache 
	/// 15	2	    1	                                Intel® Itanium® 2 processor 
	/// 15	0	    2	                                Intel® Itanium® 2 processor on 90 nm process technology DC 
	/// 
	/// Example, given family = 15, model = 2, extended family = 1: 
	/// this is an Intel® Itanium® 2 processor
	/// 
	public class CPUInfo
	{
        /// <summary>
        /// Order matters: GetVendor turns the index of a match into a CPUVendor by casting, so
        /// entry i must correspond to enum value i. GetListCPUModels also walks vendor values 0 to
        /// 9, one for each entry here. Adding, removing or reordering an entry means changing the
        /// enum the same way.
        /// </summary>
        private static String[] CPUVendors = {
            "GenuineIntel",
            "UMC UMC UMC ",
            "AuthenticAMD",
            "CyrixInstead",
            "NexGenDriven",
            "CentaurHauls",
            "RiseRiseRise",
            "SiS SiS SiS ",
            "GenuineTMx86",
            "Geode by NSC"
        };
        
		// CPU identification:
		private String cpuVendor;

		// CPU speed in Herz:
		private int cpuSpeed;

		// CPU description:
		private String cpuDescription;

		// CPU type:
		private int cpuFamily;
		private int cpuModel;
		private int cpuStepping;
		private int cpuExtendedFamily;
		private int cpuExtendedModel;
		private int cpuType;

		// Compiled info:
		private CPUVendor vendor = CPUVendor.Unknown;
		/// <summary>
		/// These four start as Unknown and "" and are filled only by GetInfo or GetListCPUModels; a
		/// plain new CPUInfo() keeps these defaults.
		/// </summary>
		private CPUBaseModel basemodel = CPUBaseModel.Unknown;
		private CPUModel model = CPUModel.Unknown;
		private String modelDescription = "";
		private String basemodelDescription = "";

		#region Native methods

		/// <summary> Gets CPU Speed </summary>
		/// <returns> Processor speed </returns>
		[DllImport("SysInfo.dll")]
		private static extern int getCPUSpeed();

		/// <summary> Gets CPU Type description </summary>
		/// <returns> Processor Type description </returns>
		[DllImport("SysInfo.dll")]
		private static extern String getCPUTypeDesc();

		/// <summary> Gets CPU Family </summary>
		/// <returns> Processor Family </returns>
		[DllImport("SysInfo.dll")]
		private static extern int getCPUFamily();

		/// <summary> Gets CPU Model </summary>
		/// <returns> Processor Model </returns>
		[DllImport("SysInfo.dll")]
		private static extern int getCPUModel();

		/// <summary> Gets CPU Stepping </summary>
		/// <returns> Processor Stepping </returns>
		[DllImport("SysInfo.dll")]
		private static extern int getCPUStepping();

		/// <summary> Gets CPU Extended Family </summary>
		/// <returns> Processor Extended Family </returns>
		[DllImport("SysInfo.dll")]
		private static extern int getCPUExtendedFamily();

		/// <summary> Gets CPU Extended Model </summary>
		/// <returns> Processor Extended Model </returns>
		[DllImport("SysInfo.dll")]
		private static extern int getCPUExtendedModel();

		/// <summary> Gets CPU Type </summary>
		/// <returns> Processor Type </returns>
		[DllImport("SysInfo.dll")]
		private static extern int getCPUType();

		/// <summary> Gets CPU vendor identification </summary>
		/// <returns> The vendor id of the cpu </returns>
		[DllImport("SysInfo.dll")]
		private static extern String getCPUVendor();

        #endregion Native methods

        #region Getters and Setters

        /// <summary>
        /// Return just a vendor description that is mapped from ident string part ... see enum description.
        /// </summary>
        public CPUVendor Vendor
        {
            get { return vendor; }
            set { vendor = value; }
        }

        /// <summary>
        /// Get base model enum description of cpu (from series "AMD K6" take only "AMD K6",  from "Intel P4-core P4 (0.18 µm)" take only "Intel P4")
        /// </summary>
        public CPUBaseModel Basemodel
        {
            get { return basemodel; }
            set { basemodel = value; }
        }

        /// <summary>
        /// Takes all cpu infos about "AMD K6".
        /// Get only the second part after "." from processor full description.
        /// </summary>
        public CPUModel Model
        {
            get { return model; }
            set { model = value; }
        }

        /// <summary>
        /// Get desription of cpu (only what is described after dot).
        /// </summary>
        public String ModelDescription
        {
            get { return modelDescription; }
            set { modelDescription = value; }
        }

        /// <summary>
        /// Get description of cpu model (from "AMD K6" take only "AMD K6").
        /// </summary>
        public String BasemodelDescription
        {
            get { return basemodelDescription; }
            set { basemodelDescription = value; }
        }

        /// <summary> Gets CPU vendor identification </summary>
        /// <returns> The vendor id of the cpu </returns>
        public String CpuVendor
        {
            get { return cpuVendor; }
            set { cpuVendor = value; }
        }

        /// <summary> Gets CPU speed </summary>
        /// <returns> The speed of the cpu </returns>
        public int CpuSpeed
        {
            get { return cpuSpeed; }
            set { cpuSpeed = value; }
        }

        /// <summary> Gets CPU description </summary>
        /// <returns> The description of the cpu </returns>
        public String CpuDescription
        {
            get { return cpuDescription; }
            set { cpuDescription = value; }
        }

        /// <summary> Gets CPU Family </summary>
        /// <returns> CPU Family </returns>
        public int CpuFamily
        {
            get { return cpuFamily; }
            set { cpuFamily = value; }
        }

        /// <summary> Gets CPU Model </summary>
        /// <returns> CPU Model </returns>
        public int CpuModel
        {
            get { return cpuModel; }
            set { cpuModel = value; }
        }

        /// <summary> Gets CPU Stepping </summary>
        /// <returns> CPU Stepping </returns>
        public int CpuStepping
        {
            get { return cpuStepping; }
            set { cpuStepping = value; }
        }

        /// <summary> Gets CPU Extended Family </summary>
        /// <returns> The extended family of the cpu </returns>
        public int CpuExtendedFamily
        {
            get { return cpuExtendedFamily; }
            set { cpuExtendedFamily = value; }
        }

        /// <summary> Gets CPU Extended Model </summary>
        /// <returns> The extended model of the cpu </returns>
        public int CpuExtendedModel
        {
            get { return cpuExtendedModel; }
            set { cpuExtendedModel = value; }
        }

        /// <summary> Gets CPU Type </summary>
        /// <returns> The type of the cpu </returns>
        public int CpuType
        {
            get { return cpuType; }
            set { cpuType = value; }
        }

        #endregion Getters and Setters

        #region Methods

        /// <summary>
        /// Method will return object containig all data that can be grabed from cpuinfo dll.
        /// </summary>
        /// <returns></returns>
        public static CPUInfo GetInfo()
		{
			// Order matters: Vendor is set from the raw vendor string before the four
			// classification calls below, because they all read cpuInfo.Vendor. Moving them above
			// would classify everything with CPUVendor.Unknown and give Unknown or "Unknown".
			CPUInfo cpuInfo = new CPUInfo();
			cpuInfo.CpuVendor = CPUInfo.getCPUVendor();
			cpuInfo.CpuSpeed = CPUInfo.getCPUSpeed();
			cpuInfo.CpuDescription = CPUInfo.getCPUTypeDesc();
			cpuInfo.CpuFamily = CPUInfo.getCPUFamily();
			cpuInfo.CpuModel = CPUInfo.getCPUModel();
			cpuInfo.CpuStepping = CPUInfo.getCPUStepping();
			cpuInfo.CpuExtendedFamily = CPUInfo.getCPUExtendedFamily();
			cpuInfo.CpuExtendedModel = CPUInfo.getCPUExtendedModel();
			cpuInfo.CpuType = CPUInfo.getCPUType();
			// A vendor string that matches no known id gives CPUVendor.Unknown. Every classifier
			// then falls through to Unknown / "Unknown", whatever the family and model.
			cpuInfo.Vendor = CPUInfo.GetVendor(cpuInfo.CpuVendor);
			// The extended family is passed every time but only affects the result when CpuFamily
			// is 15.
			cpuInfo.Basemodel = CPUInfo.GetBaseModel(cpuInfo.Vendor, cpuInfo.CpuFamily, cpuInfo.CpuModel, cpuInfo.CpuExtendedFamily);
			cpuInfo.Model = CPUInfo.GetModel(cpuInfo.Vendor, cpuInfo.CpuFamily, cpuInfo.CpuModel, cpuInfo.CpuExtendedFamily);
			cpuInfo.BasemodelDescription = CPUInfo.GetBaseModelDescription(cpuInfo.Vendor, cpuInfo.CpuFamily, cpuInfo.CpuModel, cpuInfo.CpuExtendedFamily);
			cpuInfo.ModelDescription = CPUInfo.GetModelDescription(cpuInfo.Vendor, cpuInfo.CpuFamily, cpuInfo.CpuModel, cpuInfo.CpuExtendedFamily);
			return cpuInfo;
		}

		/// <summary>
		/// Method will return list of CPUInfo objects.
		/// Each list item will cointain just basemodel, model, extended family, model and description filled properly.
		/// All other members will be 0.
		/// </summary>
		/// <returns>List of all CPU models we could detect.</returns>
		public static ArrayList GetListCPUModels()
		{
			// ret holds the CPUInfo results. modelList records which CPUModel values are already
			// listed, so each model appears once.
			ArrayList ret = new ArrayList();
			ArrayList modelList = new ArrayList();
			// Family 0 matches no case in any classifier, so it never adds an entry. Extended
			// families 1 and 2 only change the result for family 15.
			int[] cpuFamilies = {4, 5, 6, 7, 15, 0}; // family
			int[] cpuExtendedFamilies = {0, 1, 2}; // extended family

			// The vendor range 0 to 9 matches the ten entries of CPUVendors, cast to CPUVendor
			// just as GetVendor does.
			for (int vendor = 0; vendor <= 9; vendor++)
			{
				// splitIndx indexes cpuFamilies, and modelFromGetModel below indexes
				// cpuExtendedFamilies. Neither is a model number.
				for (int splitIndx = 0; splitIndx < cpuFamilies.Length; splitIndx++)
				{
					for (int modelFromGetModel = 0; modelFromGetModel < cpuExtendedFamilies.Length; modelFromGetModel++)
					{
						// Model numbers are tried from 0 to 105.
						for (int model = 0; model <= 105; model++)
						{
							CPUModel modelEnum = CPUInfo.GetModel((CPUVendor)vendor, cpuFamilies[splitIndx], model, cpuExtendedFamilies[modelFromGetModel]);
							// IndexOf compares boxed enums by value. When several model numbers
							// map to the same CPUModel, only the first combination in loop order
							// is stored. Example: AMD, family 15, extended family 0, models 1 and
							// 17 both give AMD_K8_Socket940_F1207, so the entry records CpuModel =
							// 1.
							if (modelEnum != CPUModel.Unknown && modelList.IndexOf(modelEnum) == -1)
							{
								modelList.Add(modelEnum);
								CPUBaseModel basemodelEnum = CPUInfo.GetBaseModel((CPUVendor)vendor, cpuFamilies[splitIndx], model, cpuExtendedFamilies[modelFromGetModel]);
								String basemodelString = CPUInfo.GetBaseModelDescription((CPUVendor)vendor, cpuFamilies[splitIndx], model, cpuExtendedFamilies[modelFromGetModel]);
								String modelString = CPUInfo.GetModelDescription((CPUVendor)vendor, cpuFamilies[splitIndx], model, cpuExtendedFamilies[modelFromGetModel]);
								// Only the fields assigned below are filled. CpuVendor and
								// CpuDescription stay null, and CpuSpeed, CpuStepping,
								// CpuExtendedModel and CpuType stay 0.
								CPUInfo info = new CPUInfo();

								info.Vendor = (CPUVendor)vendor;
								info.Basemodel = basemodelEnum;
								info.Model = modelEnum;
								info.BasemodelDescription = basemodelString;
								info.ModelDescription = modelString;
								info.CpuFamily = cpuFamilies[splitIndx];
								info.CpuModel = model;
								info.CpuExtendedFamily = cpuExtendedFamilies[modelFromGetModel];
								ret.Add(info);
							}
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Method will return vendor enum value.
		/// </summary>
		/// <param name="cpuVendor"></param>
		/// <returns></returns>
		private static CPUVendor GetVendor(String cpuVendor)
		{
			// The index of the matching entry becomes the enum value. Example: "AuthenticAMD" is
			// entry 2, so it gives (CPUVendor)2.
			for (int i = 0; i < CPUInfo.CPUVendors.Length; i++)
			{
				// The match is case-insensitive and on the whole string, so padding in the id must
				// be kept as it is ("UMC UMC UMC " ends in a space). If cpuVendor is null, ToLower
				// throws NullReferenceException; it does not return Unknown.
				if (cpuVendor.ToLower() == CPUInfo.CPUVendors[i].ToLower())
				{
					return (CPUVendor)i;
				}
			}
			return CPUVendor.Unknown;
		}

		/// <summary>
		/// Method will find model description.
		/// </summary>
		private static String GetModelDescription(CPUVendor vendor, int cpuFamily, int cpuModel, int cpuExtendedFamily)
		{
			// The cases in this method must stay in step with GetModel. For any input, both should
			// either recognise the processor or both give Unknown / "Unknown", because
			// GetListCPUModels pairs their results.
			switch (cpuFamily)
			{
				case 4:
					switch (vendor)
					{
						case CPUVendor.Intel:
							switch (cpuModel)
							{
								case 1:
									return "Intel 80486 i80486DX-25/33";
								case 2:
									return "Intel 80486 i80486DX-50";
								case 3:
									return "Intel 80486 i80486SX";
								case 4:
									return "Intel 80486 i80486DX2";
								case 5:
									return "Intel 80486 i80486SL";
								case 6:
									return "Intel 80486 i80486SX2";
								case 7:
									return "Intel 80486 i80486DX2WB";
								case 8:
									return "Intel 80486 i80486DX4";
								case 9:
									return "Intel 80486 i80486DX4WB";
							}
							break;
						case CPUVendor.AMD:
							switch (cpuModel)
							{
								case 14:
									return "AMD 80486 5x86";
								case 15:
									return "AMD 80486 5x86WB";
							}
							break;
						case CPUVendor.Cyrix:
							if (cpuModel == 9)
							{
								return " Cyrix 5x86";
							}
							break;
					}
					break;
				case 5:
					switch (vendor)
					{
						case CPUVendor.Intel:
							switch (cpuModel)
							{
								case 0:
									return "Intel P5-core P5 A-step";
								case 1:
									return "Intel P5-core P5";
								case 2:
									return "Intel P5-core P54C";
								case 3:
									return "Intel P5-core P24T Overdrive";
								case 4:
									return "Intel P5-core P55C";
								case 7:
									return "Intel P5-core 54C";
								case 8:
									return "Intel P5-core P55C (0.25µm)";
							}
							break;
						case CPUVendor.NexGen:
							if (cpuModel == 0)
							{
								return "NexGen Nx586 or Nx586FPU (only later ones)";
							}
							break;
						case CPUVendor.Cyrix:
							switch (cpuModel)
							{
								case 2:
									return "Cyrix M1 6x86";
								case 4:
									return "Cyrix MediaGX GX, GXm";
							}
							break;
						case CPUVendor.NSC:
							switch (cpuModel)
							{
								case 4:
									return "Geode GX1, GXLV, GXm";
								case 5:
									return "Geode GX2";
								case 10:
									return "Geode LX"; // "Geode LX 800@0.9W" or "Geode LX 600@0.8W"
							}
							break;
						case CPUVendor.AMD:
							switch (cpuModel)
							{
								case 0:
									return "AMD K5 SSA5 (PR75, PR90, PR100)";
								case 1:
									return "AMD K5 5k86 (PR120, PR133)";
								case 2:
									return "AMD K5 5k86 (PR166)";
								case 3:
									return "AMD K5 5k86 (PR200)";
								case 6:
									return "AMD K6 K6 (0.30 µm)";
								case 7:
									return "AMD K6 K6 (0.25 µm)";
								case 8:
									return "AMD K6 K6-2";
								case 9:
									return "AMD K6 K6-III";
								case 13:
									return "AMD K6 K6-2+ or K6-III+ (0.18 µm)";
							}
							break;
						case CPUVendor.Centaur:
							switch (cpuModel)
							{
								case 4:
									return "Centaur C6";
								case 8:
									return "Centaur C2";
								case 9:
									return "Centaur C3"; // "VIA C5A/B or VIA C3 Samuel 2, Ezra or Ezra-T"
							}
							break;
						case CPUVendor.Rise:
							switch (cpuModel)
							{
								case 0:
									return "Rise mP6 (0.25 µm)";
								case 2:
									return "Rise mP6 (0.18 µm)";
							}
							break;
						case CPUVendor.Sis:
							if (cpuModel == 0)
							{
								return "SiS 55x";
							}
							break;
						case CPUVendor.Transmeta:
							if (cpuModel == 4)
							{
								return "Transmeta Crusoe TM3x00 and TM5x00";
							}
							break;
					}
					break;
				case 6:
					switch (vendor)
					{
						case CPUVendor.Intel:
							switch (cpuModel)
							{
								case 0:
									return "Intel P6-core P6 A-step";
								case 1:
									return "Intel P6-core P6";
								case 3:
									return "Intel P6-core P2 (0.28 µm)";
								case 5:
									return "Intel P6-core P2 (0.25 µm)";
								case 6:
									return "Intel P6-core P2 with on-die L2 cache";
								case 7:
									return "Intel P6-core P3 (0.25 µm)";
								case 8:
									return "Intel P6-core P3 (0.18 µm) with 256 KB on-die L2";
								case 10:
									return "Intel P6-core P3 (0.18 µm) with 2 MB on-die L2";
								case 11:
									return "Intel P6-core P3 (0.13 µm) with 512 KB on-die L2";
								case 9:
									return "Intel P6-core PM (0.13 µm) with 1 MB on-die L2";
								case 13:
									return "Intel P6-core PM (0.09 µm) with 2 MB on-die L2";
								case 14:
									return "Intel P6-core PM DC (65 nm) with 2 MB on-die L2";
								case 15:
									return "Intel P6-core Core 2 DC (65 nm) with 4 MB on-die L2";
								case 22:
									return "Intel P6-core Core 2 SC (65 nm) with 1 MB on-die L2";
								case 23:
									return "Intel P6-core Core 2 DC (45 nm) with 6 MB on-die L2";
								case 17:
									return "Intel Xeon";
							}
							break;
						case CPUVendor.AMD:
							switch (cpuModel)
							{
								case 1:
									return "AMD K7 Athlon (0.25 µm)";
								case 2:
									return "AMD K7 Athlon (0.18 µm)";
								case 3:
									return "AMD K7 Duron (SF core)";
								case 4:
									return "AMD K7 Athlon (TB core)";
								case 6:
									return "AMD K7 Athlon (PM core)";
								case 7:
									return "AMD K7 Duron (MG core)";
								case 8:
									return "AMD K7 Athlon (TH/AP core)";
								case 10:
									return "AMD K7 Athlon (BT core)";
							}
							break;
						case CPUVendor.Cyrix:
							if (cpuModel == 0)
							{
								return "Cyrix M2 6x86MX";
							}
							break;
						case CPUVendor.Centaur:
							switch (cpuModel)
							{
								case 5:
									return "VIA C3 Cyrix M2 core";
								case 6:
									return "VIA C3 WinChip C5A core";
								case 7:
									return "VIA C3 WinChip C5B core (if stepping = 0...7)"; // or VIA C3 WinChip C5C core (if stepping >= 8)
								case 8:
									return "VIA C3 WinChip C5N core (if stepping = 0...7)"; // or VIA C3 Nehemiah core (if stepping >= 8)
								case 9:
									return "VIA C3 WinChip C5XL core (if stepping = 0...7)"; // or VIA C3 Nehemiah core (if stepping >= 8)
								case 16:
									return "VIA C3 WinChip C5J core";
							}
							break;
					}
					break;
				case 7:
					if (vendor == CPUVendor.Intel)
					{
						switch (cpuModel)
						{
							case 0:
								return "Intel Itanium Merced (0.18 µm)";
						}
					}
					break;
				// For family 15 the extended family is checked first, so the same vendor and model
				// can give different texts. Example: Intel model 0 is a P4 with extended family 0
				// and an Itanium 2 with extended family 1.
				case 15:
					switch (cpuExtendedFamily)
					{
						case 0:
							switch (vendor)
							{
								case CPUVendor.Intel:
									switch (cpuModel)
									{
										case 0:
											return "Intel P4-core P4 (0.18 µm)";
										case 1:
											return "Intel P4-core P4 (0.18 µm)";
										case 2:
											return "Intel P4-core P4 (0.13 µm)";
										case 3:
											return "Intel P4-core P4 (0.09 µm)";
										case 4:
											return "Intel P4-core P4 (0.09 µm)"; 
										case 6:
											return "Intel P4-core P4 (65 nm)";
									}
									break;

								case CPUVendor.AMD:
									// Only the low four bits of the model are tested first. Models
									// whose low nibble is 0 to 3 return here, whatever their
									// higher bits. Example: model 0x13 (19) has low nibble 3 and
									// gives the Socket 939/AM2 text.
									switch (cpuModel & 0x0F)
									{
										case 0:
											return "AMD K8 Socket 754 or Socket S1";
										case 1:
											return "AMD K8 Socket 940 or Socket F1207";
										case 2:
											return "AMD K8 if Rev CG, then see K8 erratum #108";
										case 3:
											return "AMD K8 Socket 939 or Socket AM2";
									}
									// This is reached only when the low nibble is 4 to 15. Bits 2
									// to 5 of the model are then tested. Example: model 12 gives
									// (12 >> 2) & 0x0F = 3, which is DH. Model 8 gives 2, which is
									// CH. Model 20 gives 5, matches nothing and falls through to
									// "Unknown".
									switch ((cpuModel >> 2) & 0x0F)
									{
										case 1:
											return "AMD K8 SH (SC 1024 KB)";
										case 3:
											return "AMD K8 DH (SC 512 KB)";
										case 2:
											return "AMD K8 CH (SC 256 KB)"; // "Opteron Sempron or later with 256 KB "
										case 0:
											return "AMD K8 JH (DC 1024 KB)";//"Turion 64 X2"
									}
									break;

								case CPUVendor.Transmeta:
									switch (cpuModel)
									{
										case 1:
											return "Transmeta Efficeon TM8000 (130 nm)";
										case 2:
											return "Transmeta Efficeon TM8000 (90 nm CMS 6.0)";
										case 3:
											return "Transmeta Efficeon TM8000 (90 nm CMS 6.1+)";
									}
									break; 
							}
							break;
						case 1:
							switch (vendor)
							{
								case CPUVendor.Intel:
									switch (cpuModel)
									{
										case 0:
											return "Intel Itanium 2 McKinley (0.18 µm)";
										case 1:
											return "Intel Itanium 2 Madison or Deerfield (0.13 µm)";
										case 2:
											return "Intel Itanium 2 Madison 9M (0.13 µm)";
									}
									break;
								case CPUVendor.AMD:
									switch (cpuModel)
									{
										case 0:
											return "AMD K8L Rev A (0=A0, 1=A1, 2=A2)";
										case 2:
											return "AMD K8L Rev B (0=B0, 1=B1, A=BA, 2=B2, 3=B3)";
									}
									break;
							}
							break;
						case 2:
							switch (vendor)
							{
								case CPUVendor.Intel:
									switch (cpuModel)
									{
										case 0:
											return "Intel Itanium 2 DC Montecito (0.09 µm)";
									}
									break;
							}
							break;
					}
					break;
			}
			// Any combination not listed above, including an unknown vendor or family, ends here.
			return "Unknown";
		}

		/// <summary>
		/// Method will find base model description.
		/// </summary>
		private static String GetBaseModelDescription(CPUVendor vendor, int cpuFamily, int cpuModel, int cpuExtendedFamily)
		{
			// The base model mostly depends only on family and vendor, so it can be known while
			// the specific model is not. Example: Intel, family 4, model 12 gives "Intel 80486"
			// here but "Unknown" from GetModelDescription. For family 5 the Cyrix and AMD cases
			// also depend on the model.
			switch (cpuFamily)
			{
				case 4:
					switch (vendor)
					{
						case CPUVendor.Intel:
							return "Intel 80486";
						case CPUVendor.AMD:
							return "AMD 80486";
						case CPUVendor.Cyrix:
							return "Cyrix 5x86";
					}
					break;
				case 5:
					switch (vendor)
					{
						case CPUVendor.Intel:
							return "Intel P5-core";
						case CPUVendor.NexGen:
							return "NexGen Nx586";
						case CPUVendor.Cyrix:
							// For Cyrix family 5, only models 2 and 4 have a base model; any other
							// model breaks out to "Unknown".
							switch (cpuModel)
							{
								case 2:
									return "Cyrix M1";
								case 4:
									return "Cyrix MediaGX";
							}
							break;
						case CPUVendor.NSC:
							return "Geode";
						case CPUVendor.AMD:
							// The AMD family 5 models are split between K5 (0 to 3) and K6 (6, 7,
							// 8, 9, 13), matching the model numbers in GetModelDescription. Models
							// 4, 5 and 10 to 12 give "Unknown".
							switch (cpuModel)
							{
								case 0:
									return "AMD K5";
								case 1:
									return "AMD K5";
								case 2:
									return "AMD K5";
								case 3:
									return "AMD K5";
								case 6:
									return "AMD K6";
								case 7:
									return "AMD K6";
								case 8:
									return "AMD K6";
								case 9:
									return "AMD K6";
								case 13:
									return "AMD K6";
							}
							break;
						case CPUVendor.Centaur:
							return "Centaur"; //Centaur C6, C2 and "VIA C5A/B or VIA C3"
						case CPUVendor.Rise:
							return "Rise";
						case CPUVendor.Sis:
							return "SiS";
						case CPUVendor.Transmeta:
							return "Transmeta Crusoe"; //Transmeta Crusoe TM3x00 and TM5x00
					}
					break;
				case 6:
					switch (vendor)
					{
						case CPUVendor.Intel:
							return "Intel P6-core";
						case CPUVendor.AMD:
							return "AMD K7";
						case CPUVendor.Cyrix:
							return "Cyrix M2";
						case CPUVendor.Centaur:
							return "VIA C3";
					}
					break;
				case 7:
					if (vendor == CPUVendor.Intel)
					{
						return "Intel Itanium";
					}
					break;
				case 15:
					// As in GetModelDescription, the extended family is read only for family 15.
					switch (cpuExtendedFamily)
					{
						case 0:
							switch (vendor)
							{
								case CPUVendor.Intel:
									return "Intel P4-core";

								case CPUVendor.AMD:
									return "AMD K8";

								case CPUVendor.Transmeta:
									return "Transmeta Efficeon";
							}
							break;

						case 1:
							switch (vendor)
							{
								case CPUVendor.Intel:
									return "Intel Itanium 2 ";

								case CPUVendor.AMD:
									return "AMD K8L";
							}
							break;

						case 2:
							if (vendor == CPUVendor.Intel)
							{
								return "Intel Itanium 2 DC";
							}
							break;
					}
					break;
			}
			return "Unknown";
		}

		/// <summary>
		/// Method will get enum value of the model.
		/// </summary>
		private static CPUModel GetModel(CPUVendor vendor, int cpuFamily, int cpuModel, int cpuExtendedFamily)
		{
			// Each case here should have a counterpart in GetModelDescription, with the same keys.
			// GetListCPUModels uses this method to decide what to list and takes the texts from
			// the other one.
			switch (cpuFamily)
			{
				case 4:
					switch (vendor)
					{
						case CPUVendor.Intel:
							switch (cpuModel)
							{
								case 1:
									return CPUModel.Intel80486_DX_25_33;
								case 2:
									return CPUModel.Intel80486_DX_50;
								case 3:
									return CPUModel.Intel80486_SX;
								case 4:
									return CPUModel.Intel80486_DX2;
								case 5:
									return CPUModel.Intel80486_SL;
								case 6:
									return CPUModel.Intel80486_SX2;
								case 7:
									return CPUModel.Intel80486_DX2WB;
								case 8:
									return CPUModel.Intel80486_DX4;
								case 9:
									return CPUModel.Intel80486_DX4WB;
							}
							break;
						case CPUVendor.AMD:
							switch (cpuModel)
							{
								case 14:
									return CPUModel.AMD_80486_5x86;
								case 15:
									return CPUModel.AMD_80486_5x86WB;
							}
							break;
						case CPUVendor.Cyrix:
							if (cpuModel == 9)
							{
								return CPUModel.Cyrix5x86;
							}
							break;
					}
					break;
				case 5:
					switch (vendor)
					{
						case CPUVendor.Intel:
							switch (cpuModel)
							{
								case 0:
									return CPUModel.IntelP5_core_P5_A_step;
								case 1:
									return CPUModel.IntelP5_core_P5;
								case 2:
									return CPUModel.IntelP5_core_P54C;
								case 3:
									return CPUModel.IntelP5_core_P24T_Overdrive;
								case 4:
									return CPUModel.IntelP5_core_P55C;
								case 7:
									return CPUModel.IntelP5_core_P54C2;
								case 8:
									return CPUModel.IntelP5_core_P55C_25UM;
							}
							break;
						case CPUVendor.NexGen:
							if (cpuModel == 0)
							{
								return CPUModel.NexGenNx586;
							}
							break;
						case CPUVendor.Cyrix:
							switch (cpuModel)
							{
								case 2:
									return CPUModel.Cyrix_M1_6x86;
								case 4:
									return CPUModel.CyrixMediaGX;
							}
							break;
						case CPUVendor.NSC:
							switch (cpuModel)
							{
								case 4:
									return CPUModel.Geode_GX1;
								case 5:
									return CPUModel.Geode_GX2;
								case 10:
									return CPUModel.Geode_LX;
							}
							break;
						case CPUVendor.AMD:
							switch (cpuModel)
							{
								case 0:
									return CPUModel.AMD_K5_SSA5;
								case 1:
									return CPUModel.AMD_K5_5k86_PR120_PR133;
								case 2:
									return CPUModel.AMD_K5_5k86_PR166;
								case 3:
									return CPUModel.AMD_K5_5k86_PR200;
								case 6:
									return CPUModel.AMD_K6_30_um;
								case 7:
									return CPUModel.AMD_K6_25_um;
								case 8:
									return CPUModel.AMD_K6_2;
								case 9:
									return CPUModel.AMD_K6_III;
								case 13:
									return CPUModel.AMD_K6_2Plus;
							}
							break;
						case CPUVendor.Centaur:
							switch (cpuModel)
							{
								case 4:
									return CPUModel.Centaur_C6;
								case 8:
									return CPUModel.Centaur_C2;
								case 9:
									return CPUModel.Centaur_C3;
							}
							break;
						case CPUVendor.Rise:
							switch (cpuModel)
							{
								case 0:
									return CPUModel.Rise_mP6_25_um;
								case 2:
									return CPUModel.Rise_mP6_18_um;
							}
							break;
						case CPUVendor.Sis:
							if (cpuModel == 0)
							{
								return CPUModel.SiS_55x;
							}
							break;
						case CPUVendor.Transmeta:
							if (cpuModel == 4)
							{
								return CPUModel.TransmetaCrusoe_TM3x00;
							}
							break;
					}
					break;
				case 6:
					switch (vendor)
					{
						case CPUVendor.Intel:
							switch (cpuModel)
							{
								case 0:
									return CPUModel.IntelP6core_P6_A_step;
								case 1:
									return CPUModel.IntelP6core_P6_P6;
								case 3:
									return CPUModel.IntelP6core_P6_P2_28_um;
								case 5:
									return CPUModel.IntelP6core_P6_P2_25_um;
								case 6:
									return CPUModel.IntelP6core_P6_P2L2cache;
								case 7:
									return CPUModel.IntelP6core_P6_P3_25_um;
								case 8:
									return CPUModel.IntelP6core_P6_P3_18_um_256KBL2;
								case 10:
									return CPUModel.IntelP6core_P6_P3_18_um_2MB_L2;
								case 11:
									return CPUModel.IntelP6core_P6_P3_13_um_512KB_L2;
								case 9:
									return CPUModel.IntelP6core_P6_PM_13_um_1MB_L2;
								case 13:
									return CPUModel.IntelP6core_P6_PM_09_um_2MB_L2;
								case 14:
									return CPUModel.IntelP6core_P6_PM_DC_65nm_2MB_L2;
								case 15:
									return CPUModel.IntelP6core_P6_Core2_DC_65nm_4MB_L2;
								case 22:
									return CPUModel.IntelP6core_P6_Core2_SC_65nm_1MB_L2;
								case 23:
									return CPUModel.IntelP6core_P6_Core2_DC_45nm_6MB_L2;
								case 17:
									return CPUModel.IntelXeon;
							}
							break;
						case CPUVendor.AMD:
							switch (cpuModel)
							{
								case 1:
									return CPUModel.AMD_K7_Athlon_25_um;
								case 2:
									return CPUModel.AMD_K7_Athlon_18_um;
								case 3:
									return CPUModel.AMD_K7_Duron_SF_core;
								case 4:
									return CPUModel.AMD_K7_Athlon_TB_core;
								case 6:
									return CPUModel.AMD_K7_Athlon_PM_core;
								case 7:
									return CPUModel.AMD_K7_Duron_MG_core;
								case 8:
									return CPUModel.AMD_K7_Athlon_TH_AP_core;
								case 10:
									return CPUModel.AMD_K7_Athlon_BT_core;
							}
							break;
						case CPUVendor.Cyrix:
							if (cpuModel == 0)
							{
								return CPUModel.Cyrix_M2_6x86MX;
							}
							break;
						case CPUVendor.Centaur:
							switch (cpuModel)
							{
								case 5:
									return CPUModel.VIA_C3_Cyrix_M2_core;
								case 6:
									return CPUModel.VIA_C3_C5A_core;
								case 7:
									return CPUModel.VIA_C3_C5B_core;
								case 8:
									return CPUModel.VIA_C3_C5N_core;
								case 9:
									return CPUModel.VIA_C3_C5XL_core;
								case 16:
									return CPUModel.VIA_C3_C5J_core;
							}
							break;
					}
					break;
				case 7:
					if (vendor == CPUVendor.Intel)
					{
						switch (cpuModel)
						{
							case 0:
								return CPUModel.IntelItanium_Merced;
						}
					}
					break;
				case 15:
					// Extended family values other than 0, 1 and 2 give Unknown for family 15.
					switch (cpuExtendedFamily)
					{
						case 0:
							switch (vendor)
							{
								case CPUVendor.Intel:
									switch (cpuModel)
									{
										case 0:
											return CPUModel.IntelP4core_18um;
										case 1:
											return CPUModel.IntelP4core_18um2;
										case 2:
											return CPUModel.IntelP4core_13um;
										case 3:
											return CPUModel.IntelP4core_09um;
										case 4:
											return CPUModel.IntelP4core2_09um;
										case 6:
											return CPUModel.IntelP4core_65nm;
									}
									break;

								case CPUVendor.AMD:
									// Uses the same two-stage decoding as GetModelDescription:
									// first the low nibble for 0 to 3, then bits 2 to 5 for the
									// rest. Changing one method without the other makes the enum
									// and the text disagree.
									switch (cpuModel & 0x0F)
									{
										case 0:
											return CPUModel.AMD_K8_Socket754_S1;
										case 1:
											return CPUModel.AMD_K8_Socket940_F1207;
										case 2:
											return CPUModel.AMD_K8_CG;
										case 3:
											return CPUModel.AMD_K8_Socket939_AM2;
									}
									switch ((cpuModel >> 2) & 0x0F)//"Sempron or later ..... 256 KB ... 512 KB ... 1024 KB"
									{
										case 1:
											return CPUModel.AMD_K8_SH;
										case 3:
											return CPUModel.AMD_K8_DH;
										case 2:
											return CPUModel.AMD_K8_CH;
										case 0:
											return CPUModel.AMD_K8_JH;
									}
									break;

								case CPUVendor.Transmeta:
									switch (cpuModel)
									{
										case 1:
											return CPUModel.Transmeta_EfficeonTM8000_130nm;
										case 2:
											return CPUModel.Transmeta_EfficeonTM8000_90nmCMS6_0;
										case 3:
											return CPUModel.Transmeta_EfficeonTM8000_90nmCMS6_1;
									}
									break;
							}
							break;
						case 1:
							switch (vendor)
							{
								case CPUVendor.Intel:
									switch (cpuModel)
									{
										case 0:
											return CPUModel.IntelItanium_McKinley;
										case 1:
											return CPUModel.IntelItanium_MadisonOrDeerfield;
										case 2:
											return CPUModel.IntelItanium_Madison;
									}
									break;
								case CPUVendor.AMD:
									switch (cpuModel)
									{
										case 0:
											return CPUModel.AMD_K8L_RevA;
										case 2:
											return CPUModel.AMD_K8L_RevB;
									}
									break;
							}
							break;
						case 2:
							if (vendor == CPUVendor.Intel)
							{
								switch (cpuModel)
								{
									case 0:
										return CPUModel.IntelItanium2DC_Montecito;
								}
							}
							break;
					}
					break;
			}
			return CPUModel.Unknown;
		}

		/// <summary>
		/// Method will get enum value of the base model.
		/// </summary>
		private static CPUBaseModel GetBaseModel(CPUVendor vendor, int cpuFamily, int cpuModel, int cpuExtendedFamily)
		{
			// Must stay in step with GetBaseModelDescription, which returns the text for each enum
			// value chosen here.
			switch (cpuFamily)
			{
				case 4:
					switch (vendor)
					{
						case CPUVendor.Intel:
							return CPUBaseModel.Intel80486;
						case CPUVendor.AMD:
							return CPUBaseModel.AMD80486;
						case CPUVendor.Cyrix:
							return CPUBaseModel.Cyrix5x86;
					}
					break;
				case 5:
					switch (vendor)
					{
						case CPUVendor.Intel:
							return CPUBaseModel.IntelP5core;
						case CPUVendor.NexGen:
							return CPUBaseModel.NexGenNx586;
						case CPUVendor.Cyrix:
							// For Cyrix family 5, only models 2 and 4 have a base model; the
							// others break out to Unknown.
							switch (cpuModel)
							{
								case 2:
									return CPUBaseModel.CyrixM1;
								case 4:
									return CPUBaseModel.CyrixMediaGX;
							}
							break;
						case CPUVendor.NSC:
							return CPUBaseModel.Geode;
						case CPUVendor.AMD:
							switch (cpuModel)
							{
								case 0:
									return CPUBaseModel.AMDK5;
								case 1:
									return CPUBaseModel.AMDK5;
								case 2:
									return CPUBaseModel.AMDK5;
								case 3:
									return CPUBaseModel.AMDK5;
								case 6:
									return CPUBaseModel.AMDK6;
								case 7:
									return CPUBaseModel.AMDK6;
								case 8:
									return CPUBaseModel.AMDK6;
								case 9:
									return CPUBaseModel.AMDK6;
								case 13:
									return CPUBaseModel.AMDK6;
							}
							break;
						case CPUVendor.Centaur:
							return CPUBaseModel.Centaur;
						case CPUVendor.Rise:
							return CPUBaseModel.Rise;
						case CPUVendor.Sis:
							return CPUBaseModel.SiS;
						case CPUVendor.Transmeta:
							return CPUBaseModel.TransmetaCrusoe;
					}
					break;
				case 6:
					switch (vendor)
					{
						case CPUVendor.Intel:
							return CPUBaseModel.IntelP6core;
						case CPUVendor.AMD:
							return CPUBaseModel.AMDK7;
						case CPUVendor.Cyrix:
							return CPUBaseModel.CyrixM2;
						case CPUVendor.Centaur:
							return CPUBaseModel.VIAC3;
					}
					break;
				case 7:
					if (vendor == CPUVendor.Intel)
					{
						return CPUBaseModel.IntelItanium;
					}
					break;
				case 15:
					switch (cpuExtendedFamily)
					{
						case 0:
							switch (vendor)
							{
								case CPUVendor.Intel:
									return CPUBaseModel.IntelP4core;

								case CPUVendor.AMD:
									return CPUBaseModel.AMDK8;

								case CPUVendor.Transmeta:
									return CPUBaseModel.TransmetaEfficeon;
							}
							break;

						case 1:
							switch (vendor)
							{
								case CPUVendor.Intel:
									return CPUBaseModel.IntelItanium2;

								case CPUVendor.AMD:
									return CPUBaseModel.AMDK8L;
							}
							break;

						case 2:
							if (vendor == CPUVendor.Intel)
							{
								return CPUBaseModel.IntelItanium2DC;
							}
							break;
					}
					break;
			}
			// Reached for unknown vendors, for families other than 4, 5, 6, 7 and 15, and for
			// vendor/family pairs not listed above.
			return CPUBaseModel.Unknown;
		}

        #endregion Methods
    }
}
