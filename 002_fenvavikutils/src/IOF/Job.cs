/*
 * Describes one job of an order for XML: number, price, titles, product settings and a list of
 * prints and compositions. Validate recomputes ListCount from the list size. GetPrintByFrameID
 * finds a print in the list by its frame number.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Collections;


namespace fenvavik.utils.IOF
{
	[XmlRootAttribute("Job", Namespace="", IsNullable=false)]
	public class Job : IValidate
	{
		private uint		jobNumber;
		private float		jobPriceAmount;
		private string		projecttitle;
		private string		projectsubTitle;
		private uint		listCount;
		private FrameWork   frameWork = null;
		private ArrayList	printList = null;
		private string		mSpoolFile = "";
		private int iRenderMode;
		private string strProjectName;
		private string strLocalVariantCode = "";
		private string strLocalVariantCodeDescription = "";

		public Job()
		{
			jobNumber			= 0;
			jobPriceAmount		= 0;
			listCount			= 0;
			frameWork			= new FrameWork();
			printList			= new ArrayList();

		}

		[XmlElement("JobNumber")]
		public uint JobNumber
		{
			get{return jobNumber;}
			set{jobNumber = value;}
		}

		[XmlElement("ListCount")]
		public uint ListCount
		{
			get{return listCount;}
			set{listCount = value;}
		}

		[XmlElement("ProjectTitle")]
		public string ProjectTitle // 0..1
		{
			get{return projecttitle;}
			set{ projecttitle=value;}
		}

		[XmlElement("ProjectSubTitle")]
		public string ProjectSubTitle // 0..1
		{
			get{return projectsubTitle;}
			set{ projectsubTitle=value;}
		}

		[XmlElement("JobPriceAmount")]
		public float JobPriceAmount
		{
			get{return jobPriceAmount;}
			// Negative values are ignored, and so is NaN, because NaN >= 0 is false.
			set{if(value >= 0d){jobPriceAmount = value;}}
		}

		[XmlElement("FrameWork")]
		public FrameWork FrameWork
		{
			get{return frameWork;}
			set{if(value != null){frameWork = value;}}
		}


		/// <summary>
		/// The untyped list serializes each item as a Print or a Composition element, according to
		/// its type.
		/// </summary>
		[XmlArray("PrintList"),XmlArrayItem("Print",typeof(Print)),XmlArrayItem("Composition",typeof(Composition))]
		public System.Collections.ArrayList PrintList
		{
			get{return printList;}
			set{if(value != null){printList = value;}}
		}

		public string SpoolFile
		{
			get{return mSpoolFile;}
			set{mSpoolFile = value;}
		}
		public int RenderMode
		{
			get{return iRenderMode;}
			set{iRenderMode = value;}
		}

		public string ProjectName
		{
			get{return strProjectName;}
			set{strProjectName = value;}
		}

		public string LocalVariantCode	{
			get{return strLocalVariantCode;}
			set{strLocalVariantCode = value;}
		}
		public string LocalVariantCodeDescription {
			get{return strLocalVariantCodeDescription;}
			set{strLocalVariantCodeDescription = value;}
		}

		/// <summary>
		/// Returns the first entry whose FrameID equals id, or null if none matches. Each entry is
		/// read as a Print.
		/// </summary>
		public Print GetPrintByFrameID(uint id)
		{
			foreach(Print print in  printList)
			{
				if(print.FrameID == id)
					return print;
			}
			return null;
		}

		#region IValidate interface implementation
		/// <summary>
		/// ListCount is overwritten with the current number of entries in the list, so it should be
		/// set through validation rather than by hand.
		/// </summary>
		public void Validate()
		{
			listCount = (uint)printList.Count;			
		}
		public void ValidateAll()
		{
			Validate();
		}
		#endregion

	}
}
