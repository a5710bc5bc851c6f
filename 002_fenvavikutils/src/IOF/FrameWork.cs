/*
 * Holds the product settings of a job for XML serialization: codes, work type, print size, paper
 * surface, fit mode, border, and one settings object for each work type. The constructor fills in
 * defaults from the two option tables and builds a white border colour. Each work-type property
 * creates its object the first time it is read, so its getter never returns null. Most setters
 * ignore null, so a value cannot be cleared once it is set. ProductOptions collects SelectedOption
 * entries under a ProductOptions element.
 */
using System;
using System.Xml.Serialization;

namespace fenvavik.utils.IOF
{
	[XmlRoot("FrameWork",Namespace="", IsNullable=false)]
	public class FrameWork
	{

		/// <summary>
		/// Members are numbered from 0 in declaration order, so Null is 0, Other is 1 and Glossy is
		/// 4. PaperSurface stores these numbers as a uint.
		/// </summary>
		public enum PaperSurfaceOptions 
		{
			Null,
			Other,			//Other
			Matte,			//Matte
			SemiMatte,		//SemiMatte
			Glossy,			//Glossy
			SmoothLuster,	//SmoothLuster
			UltraSmoothHiLuster,//UltraSmoothHiLuster
			FineGrainedLuster,	//FineGrainedLuster
			Silk,				//Silk
			Luster,				//Luster
			DeepMatte,			//DeepMatte
			HighGloss,			//HighGloss
			MatteSeda,			//MatteSeda
			Metallic,			//Metallic
			DuraTrans
		}

		private string localProductCode = null;
		private string accountingCode = null;
		private string localProductCodeDescription = null;
		private string workType = null;
		private uint printWidth;
		private uint printHeight;
		private uint paperSurface;
		private bool productGroup;
		private string productAdjust = null;
		private uint borderWidth;
		private IOFColor borderColor = null;
		private WorkType_CD cd;
		private WorkType_PRINT print;
		private WorkType_ALBUM album;
		private WorkType_COMPOSITION composition;
		private WorkType_GIFT gift;
		private WorkType_MAIL mail;
		private WorkType_UPLOAD upload;
		private System.Collections.ArrayList productOptions;
		/// <summary>
		/// These tables supply the values that ProductAdjust accepts and the default WorkType. They
		/// are not serialized, because they are private fields.
		/// </summary>
		private string[] productAdjustOptions = null;
		private string[] workTypeOptions = null;

		public  FrameWork()
		{

			productAdjustOptions		= new string[3];
			productAdjustOptions[0] = "FILL";
			productAdjustOptions[1] = "BESTFIT";
			productAdjustOptions[2] = "FREE";

			workTypeOptions				= new string[7];
			workTypeOptions[0] = "PRINT";
			workTypeOptions[1] = "INDEX";
			workTypeOptions[2] = "CD";
			workTypeOptions[3] = "UPLOAD";
			workTypeOptions[4] = "COMPOSITION";
			workTypeOptions[5] = "ALBUM";
			workTypeOptions[6] = "GIFT";

			localProductCode			= "";
			accountingCode				= "";
			localProductCodeDescription = "";			
			workType					= workTypeOptions[0];
			printWidth					= 0;
			printHeight					= 0;
			// The value 4 is PaperSurfaceOptions.Glossy, counted from Null at 0.
			paperSurface				= 4; //GLOSSY
			productGroup				= false;
			// No fit mode is set at first, and the ProductAdjust setter cannot set it back to null
			// later.
			productAdjust				= null;
			borderWidth					= 0;
			borderColor					= new IOFColor();
			borderColor.Red				= 255;
			borderColor.Green			= 255;
			borderColor.Blue			= 255;
			borderColor.ColorDescription= "White";
			productOptions				= new System.Collections.ArrayList();
		}

 		[XmlElement("LocalProductCode")]
		public string LocalProductCode
		{
			get{return localProductCode;}
			set{if(value != null){localProductCode = value;}}
		}

		[XmlElement("AccountingCode")]
		public string AccountingCode
		{
			get{return accountingCode;}
			set{if(value != null){accountingCode = value;}}
		}

		[XmlElement("LocalProductCodeDescription")]
		public String LocalProductCodeDescription
		{
			get{return localProductCodeDescription;}
			set{if(value != null){localProductCodeDescription = value;}}
		}

		[XmlElement("WorkType")]
		public String WorkType
		{
			get{return workType;}
			set{workType = value;}
		}

		[XmlElement("PrintWidth")]
		public uint PrintWidth
		{
			get{return printWidth;}
			set{printWidth = value;}
		}

		[XmlElement("PrintHeight")]
		public uint PrintHeight
		{
			get{return printHeight;}
			set{printHeight = value;}
		}
		
		[XmlElement("PaperSurface")]
		public uint PaperSurface
		{
			get{return paperSurface;}
			set{paperSurface = value;}
		}

		[XmlElement("ProductGroup")]
		public bool ProductGroup
		{
			get{return productGroup;}
			set{productGroup = value;}
		}

		[XmlElement("ProductAdjust")]
		public string ProductAdjust
		{
			get{return productAdjust;}
			// Only an exact, case-sensitive match of FILL, BESTFIT or FREE is stored. Any other
			// value, for example "fill", leaves the current value in place.
			set
			{
				if(value != null)
				{
					for(int i=0;i<productAdjustOptions.Length;i++)
					{
						if(value == productAdjustOptions[i])
							productAdjust = productAdjustOptions[i];
					}
				}
			}
		}

		[XmlElement("BorderWidth")]
		public uint BorderWidth
		{
			get{return borderWidth;}
			set{borderWidth = value;}
		}

		[XmlElement("BorderColor")]
		public IOFColor BorderColor
		{
			get {return borderColor;}
			set {if(value != null){borderColor = value;}}
		}

		[XmlElement("CD")]
		public WorkType_CD CD
		{
			// The object is created when first read, and a null assignment is ignored, so once it
			// exists it cannot be removed. The other work-type properties below follow the same
			// pattern.
			get
			{
				if(cd == null)
				{
					cd = new WorkType_CD();
				}
				return cd;
			}
			set{if(value != null){cd = value;}}
		}

		[XmlElement("PRINT")]
		public WorkType_PRINT PRINT
		{
			get
			{
				if(print == null)
				{
					print = new WorkType_PRINT();
				}
				return print;
			}
			set{if(value != null){print = value;}}
		}

		[XmlElement("ALBUM")]
		public WorkType_ALBUM ALBUM
		{
			get
			{
				if(album == null)
				{
					album = new WorkType_ALBUM();
				}
				return album;
			}
			set{if(value != null){album = value;}}
		}

		[XmlElement("COMPOSITION")]
		public WorkType_COMPOSITION COMPOSITION
		{
			get
			{
				if(composition == null)
				{
					composition = new WorkType_COMPOSITION();
				}
				return composition;
			}
			set{if(value != null){composition = value;}}
		}

		[XmlElement("GIFT")]
		public WorkType_GIFT GIFT
		{
			get
			{
				if(gift == null)
				{
					gift = new WorkType_GIFT();
				}
				return gift;
			}
			set{if(value != null){gift = value;}}
		}

		[XmlElement("MAIL")]
		public WorkType_MAIL MAIL
		{
			get
			{
				if(mail == null)
				{
					mail = new WorkType_MAIL();
				}
				return mail;
			}
			set{if(value != null){mail = value;}}
		}

		[XmlElement("UPLOAD")]
		public WorkType_UPLOAD UPLOAD
		{
			get
			{
				if(upload == null)
				{
					upload = new WorkType_UPLOAD();
				}
				return upload;
			}
			set{if(value != null){upload = value;}}
		}

		/// <summary>
		/// The list is untyped, but SelectedOption is the only item type declared for
		/// serialization.
		/// </summary>
		[XmlArray("ProductOptions"),XmlArrayItem("SelectedOption",typeof(SelectedOption))]
		public System.Collections.ArrayList ProductOptions
		{
			get{return productOptions;}
			set{if(value != null){productOptions = value;}}
		}
	}
}
