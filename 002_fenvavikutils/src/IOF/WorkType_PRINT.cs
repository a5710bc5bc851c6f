/*
 * Maps a PRINT root element to a print product: family code and description, print size, paper
 * surface, product group, border width and colour. Two setters filter their input, so some
 * assignments, including those made while reading XML, are silently ignored.
 */
using System.Xml.Serialization;

namespace fenvavik.utils.IOF {
	[XmlRootAttribute("PRINT", Namespace="", IsNullable=false)]
	public class WorkType_PRINT {

		private string familia;
		private string familia_desc;
		private uint printWidth;
		private uint printHeight;
		private uint paperSurface;
		private int productGroup;
		private uint borderWidth;
		private IOFColor borderColor = null;
		
		[XmlElementAttribute("Familia")]
		public string Familia {
			get {
				return this.familia;
			}
			set {
				this.familia = value;
			}
		}

		[XmlElementAttribute("Familia_Desc")]
		public string Familia_Desc {
			get {
				return this.familia_desc;
			}
			set {
				this.familia_desc = value;
			}
		}

		[XmlElementAttribute("PrintWidth")]
		public uint PrintWidth {
			get {
				return this.printWidth;
			}
			set {
				this.printWidth = value;
			}
		}

		[XmlElementAttribute("PrintHeight")]
		public uint PrintHeight {
			get {
				return this.printHeight;
			}
			set {
				this.printHeight = value;
			}
		}

		[XmlElementAttribute("PaperSurface")]
		public uint PaperSurface {
			get {
				return this.paperSurface;
			}
			set {
				// Only 0 to 11 is accepted. Assigning 12 or more keeps the previous value, which
				// starts at 0.
				if (value<12) this.paperSurface = value;
			}
		}

		[XmlElementAttribute("ProductGroup")]
		public int ProductGroup {
			get {
				return this.productGroup;
			}
			set {
				this.productGroup = value;
			}
		}

		[XmlElementAttribute("BorderWidth")]
		public uint BorderWidth {
			get {
				return this.borderWidth;
			}
			set {
				this.borderWidth = value;
			}
		}

		[XmlElementAttribute("BorderColor")]
		public IOFColor BorderColor {
			get {
				return this.borderColor;
			}
			set {
				// A null assignment is dropped, so once a colour is set it cannot be cleared this
				// way. Until then the field stays null and the element is left out on write.
				if (value != null) this.borderColor = value;
			}
		}
	}
}
