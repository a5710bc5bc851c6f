/*
 * Describes an album job as XML-serializable objects. An ALBUM root holds up to six AlbumPage
 * elements: lining, cover, back cover, front page, back page and a default page. It also holds
 * sheet, picture, quantity and template fields. AlbumPage carries each page's size, paper surface
 * and frame number. Both types are plain property bags whose only logic is the constructor's
 * defaults.
 */
using System.Xml.Serialization;

namespace fenvavik.utils.IOF {
	[XmlRootAttribute("ALBUM", Namespace="", IsNullable=false)]
	public class WorkType_ALBUM {
		/// <summary>
		/// Each page field stays null until it is assigned, and XmlSerializer leaves out null
		/// elements, so a page missing from the XML reads back as null.
		/// </summary>
		private AlbumPage lining;
		private AlbumPage cover;
		private AlbumPage backcover;
		private AlbumPage backpage;
		private AlbumPage frontpage;
		private AlbumPage defaul;
		private int sheets;
		private int picturesUsed;
		private int quantity;
		private string templateRef;

		[XmlElementAttribute("Lining")]
		public AlbumPage Lining {
			get { return lining; }
			set { lining = value; }

		}


		[XmlElementAttribute("Cover")]
		public AlbumPage Cover {
			get { return cover; }
			set { cover = value; }

		}


		[XmlElementAttribute("BackCover")]
		public AlbumPage BackCover {
			get { return backcover; }
			set { backcover = value; }

		}

		[XmlElementAttribute("FrontPage")]
		public AlbumPage FrontPage {
			get { return frontpage; }
			set { frontpage = value; }

		}


		[XmlElementAttribute("BackPage")]
		public AlbumPage BackPage {
			get { return backpage; }
			set { backpage = value; }

		}


		[XmlElementAttribute("Default")]
		public AlbumPage Default {
			get { return defaul; }
			set { defaul = value; }
		}


		[XmlElementAttribute("Sheets")]
		public int Sheets {
			get { return sheets; }
			set { sheets = value; }

		}

		[XmlElementAttribute("PicturesUsed")]
		public int PicturesUsed {
			get { return picturesUsed; }
			set { picturesUsed = value; }

		}

		[XmlElementAttribute("Quantity")]
		public int Quantity {
			get { return quantity; }
			set { quantity = value; }

		}

		[XmlElementAttribute("TemplateRef")]
		public string TemplateRef {
			get { return templateRef; }
			set { templateRef = value; }

		}

		/// <summary>
		/// Sets one copy and a non-null Default page. XML elements read later overwrite these
		/// values, so a document without Quantity still yields 1.
		/// </summary>
		public WorkType_ALBUM (){
			quantity = 1;
			defaul = new AlbumPage ();
		}
	}



	/// <summary>
	/// Sizes are ints with no unit or range check, and an unset FrameNumber reads as 0.
	/// </summary>
	public class AlbumPage {
		private int width;
		private int height;
		private string paperSurface;
		private int frameNumber;
		[XmlElementAttribute("Width")]
		public int Width {
			get {
				return this.width;
			}
			set {
				this.width = value;
			}
		}

		[XmlElementAttribute("Height")]
		public int Height {
			get {
				return this.height;
			}
			set {
				this.height = value;
			}
		}

		[XmlElementAttribute("PaperSurface")]
		public string PaperSurface {
			get {
				return this.paperSurface;
			}
			set {
				this.paperSurface = value;
			}
		}

		[XmlElementAttribute("FrameNumber")]
		public int FrameNumber {
			get {
				return this.frameNumber;
			}
			set {
				this.frameNumber = value;
			}
		}
	}

}
