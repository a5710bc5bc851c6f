/*
 * Maps a CD root element to disc-burning settings: the disc, burn and sub-disc kind, the number of
 * copies, the size in bytes and the discs per compilation.
 */
using System.Xml.Serialization;

namespace fenvavik.utils.IOF {
	[XmlRootAttribute("CD", Namespace="", IsNullable=false)]
	public class WorkType_CD {
		private int discType;
		private int burnType;
		private int subDiscType;
		private int quantity;
		private long sizeToBurn;
		private int discsPerCompilation;

		/// <summary>
		/// The matching properties below are plain ints rather than these enums, so the XML carries
		/// numbers, not enum names.
		/// </summary>
		public enum DiscTypes { CD,DVD,BluRay };
		public enum BurnTypes { Local,Remote };
		public enum SubDiscTypes { PhotoCD,DataDump };


		[XmlElementAttribute("DiscType")]
		public int DiscType {
			get {
				return this.discType;
			}
			set {
				this.discType = value;
			}
		}

		[XmlElementAttribute("BurnType")]
		public int BurnType {
			get {
				return this.burnType;
			}
			set {
				this.burnType = value;
			}
		}

		[XmlElementAttribute("SubDiscType")]
		public int SubDiscType {
			get {
				return this.subDiscType;
			}
			set {
				this.subDiscType = value;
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

		[XmlElementAttribute("SizeToBurn")]
		public long SizeToBurn {
			get {
				return this.sizeToBurn;
			}
			set {
				this.sizeToBurn = value;
			}
		}

		[XmlElementAttribute("DiscsPerCompilation")]
		public int DiscsPerCompilation {
			get {
				return this.discsPerCompilation;
			}
			set {
				this.discsPerCompilation = value;
			}
		}

		/// <summary>
		/// Quantity and DiscsPerCompilation start at 1 and every other field at 0. Values read from
		/// XML replace these defaults.
		/// </summary>
		public WorkType_CD () {
			quantity = 1;
			discsPerCompilation = 1;
		}
	}
}
