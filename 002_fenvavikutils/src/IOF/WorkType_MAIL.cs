/*
 * Maps a MAIL root element to an outgoing message. It holds the sender, the recipient, a list of
 * carbon-copy addresses, the subject and body, and the counts of images per message and of
 * messages.
 */
using System.Xml.Serialization;
using System.Collections;

namespace fenvavik.utils.IOF {
	[XmlRootAttribute("MAIL", Namespace="", IsNullable=false)]
	public class WorkType_MAIL {
		private string from;
		private string to;
		private ArrayList ccList;
		private string subject;
		private string body;
		private int imagesPerMail;
		private int numMails;

		[XmlElementAttribute("From")]
		public string From {
			get {
				return this.from;
			}
			set {
				this.from = value;
			}
		}

		[XmlElementAttribute("To")]
		public string To {
			get {
				return this.to;
			}
			set {
				this.to = value;
			}
		}

		/// <summary>
		/// Serialized as a CcList wrapper with one Cc element per entry. The typeof(string) mapping
		/// means any non-string item makes serialization fail.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("Cc", typeof(string))]
		[System.Xml.Serialization.XmlArrayAttribute("CcList")]
		public ArrayList CcList {
			get {
				// Creates the list on first read, so the getter never returns null, even after
				// CcList has been set to null.
				if (this.ccList==null) {
					this.ccList = new ArrayList();
				}
				return this.ccList;
			}
			set {
				this.ccList = value;
			}
		}

		[XmlElementAttribute("Subject")]
		public string Subject {
			get {
				return this.subject;
			}
			set {
				this.subject = value;
			}
		}

		[XmlElementAttribute("Body")]
		public string Body {
			get {
				return this.body;
			}
			set {
				this.body = value;
			}
		}

		[XmlElementAttribute("ImagesPerMail")]
		public int ImagesPerMail {
			get {
				return this.imagesPerMail;
			}
			set {
				this.imagesPerMail = value;
			}
		}

		[XmlElementAttribute("NumMails")]
		public int NumMails {
			get {
				return this.numMails;
			}
			set {
				this.numMails = value;
			}
		}
	}

}
