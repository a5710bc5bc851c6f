/*
 * Maps an UPLOAD root element to an upload request: name, album title, contact email, a
 * carbon-copy list, target render size and a key string, all kept as given.
 */
using System.Xml.Serialization;
using System.Collections;

namespace fenvavik.utils.IOF {
	[XmlRootAttribute("UPLOAD", Namespace="", IsNullable=false)]
	public class WorkType_UPLOAD {
		
		private string name;
		private string albumTitle;
		private string email;
		private ArrayList ccList;
		private int renderToWidth;
		private int renderToHeight;
		private string key;

		[XmlElementAttribute("Name")]
		public string Name {
			get {
				return this.name;
			}
			set {
				this.name = value;
			}
		}

		[XmlElementAttribute("AlbumTitle")]
		public string AlbumTitle {
			get {
				return this.albumTitle;
			}
			set {
				this.albumTitle = value;
			}
		}

		[XmlElementAttribute("Email")]
		public string Email {
			get {
				return this.email;
			}
			set {
				this.email = value;
			}
		}

		/// <summary>
		/// Written as a CcList element containing one Cc string per entry. A non-string item makes
		/// serialization fail.
		/// </summary>
		[XmlArrayItemAttribute("Cc", typeof(string))]
		[XmlArrayAttribute("CcList")]
		public ArrayList CcList {
			get {
				// Created on first read, so callers can add to CcList without a null check, even
				// after it was set to null.
				if (this.ccList==null) {
					this.ccList = new ArrayList();
				}
				return this.ccList;
			}
			set {
				this.ccList = value;
			}
		}

		[XmlElementAttribute("RenderToWidth")]
		public int RenderToWidth {
			get {
				return this.renderToWidth;
			}
			set {
				this.renderToWidth = value;
			}
		}

		[XmlElementAttribute("RenderToHeight")]
		public int RenderToHeight {
			get {
				return this.renderToHeight;
			}
			set {
				this.renderToHeight = value;
			}
		}

		[XmlElementAttribute("Key")]
		public string Key {
			get {
				return this.key;
			}
			set {
				this.key = value;
			}
		}
	}
}
