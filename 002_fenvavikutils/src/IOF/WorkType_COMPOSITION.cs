/*
 * Maps a COMPOSITION root element to one printed layout: size, paper surface, sheet and picture
 * counts, copies and a template reference. Every value is stored as given, with no checks.
 */
using System.Xml.Serialization;

namespace fenvavik.utils.IOF {
	[XmlRootAttribute("COMPOSITION", Namespace="", IsNullable=false)]
	public class WorkType_COMPOSITION {
		private int width;
		private int height;
		private string paperSurface;
		private int sheets;
		private int picturesUsed;
		private int quantity;
		private string templateRef;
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

		/// <summary>
		/// Paper surface is free text here, unlike the numeric PaperSurface in the print and frame
		/// types.
		/// </summary>
		[XmlElementAttribute("PaperSurface")]
		public string PaperSurface {
			get {
				return this.paperSurface;
			}
			set {
				this.paperSurface = value;
			}
		}

		[XmlElementAttribute("Sheets")]
		public int Sheets {
			get {
				return this.sheets;
			}
			set {
				this.sheets = value;
			}
		}

		[XmlElementAttribute("PicturesUsed")]
		public int PicturesUsed {
			get {
				return this.picturesUsed;
			}
			set {
				this.picturesUsed = value;
			}
		}

		[XmlElementAttribute("Quantity")]
		public int Quantity {
			get {
				return this.quantity;
			}
			set {
				this.quantity = value;
			}
		}

		[XmlElementAttribute("TemplateRef")]
		public string TemplateRef {
			get {
				return this.templateRef;
			}
			set {
				this.templateRef = value;
			}
		}
		/// <summary>
		/// Quantity and Sheets default to 1, so a document that omits them describes one copy of
		/// one sheet. The other counts stay 0 and the strings null.
		/// </summary>
		public WorkType_COMPOSITION () {
			quantity = 1;
			sheets = 1;
		}
	}
}
