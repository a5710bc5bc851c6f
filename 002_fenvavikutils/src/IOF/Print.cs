#region Using Directives

using System.Xml;
using System.Xml.Serialization;

#endregion

namespace fenvavik.utils.IOF {
	/// <summary>
	/// Print class manage the structure and information of a Print defined in the IOF Specification
	/// The structure of a Print object is as follow:
	/// 
	/// <Print>					//Root Node
	///       <PrintNumber>		//Number of the Print
	///       <BackPrintText>	//Text to be printed in the back of the print
	///       <PrintsRequested>	//Number of prints requested
	///		  <FrameID>			//Number of the frame to which corresponds this print
	/// </Print>
	/// </summary>
	[XmlRoot("Print", Namespace="", IsNullable=false)]
	public class Print:IPaperFormat{
		#region Private Members
		/// <summary>
		/// Print contains the following properties:
		/// <ul>
		///		<li>Print Number</li>
		///		<li>FrameID</li>
		///		<li>Back print text</li>
		///		<li>Product Adjust</li>
		///		<li>Prints requested</li>		
		///	</ul>
		/// </summary>
		private uint printNumber;
		private uint frameID;
		private string backPrintText = null;
		private uint printsRequested;		
		/// <summary>
		/// This has no constructor default and its setter accepts null, unlike BackPrintText. A
		/// null value is left out of the XML.
		/// </summary>
		private string productAdjust = null;
		#endregion

		#region Constructor Method
		/// <summary>
		/// Basic constructor
		/// </summary>
		public Print(){
			// Zero is the default for Number, FrameID and PrintsRequested until they are set.
			printNumber = 0;
			frameID = 0;
			backPrintText = "";
			printsRequested = 0;			
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Property that returns and sets the Print Number
		/// </summary>
		[XmlElement("PrintNumber")]
		public uint Number {
			get{
				return (printNumber);
			}
			set{
				printNumber = value;
			}
		}

		/// <summary>
		/// Property that returns and sets the Back Print Text
		/// </summary>
		[XmlElement("BackPrintText")]
		public string BackPrintText {
			get{
				return (backPrintText);
			}
			set{
				if (value != null){
					backPrintText = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Prints Requested
		/// </summary>
		[XmlElement("PrintsRequested")]
		public uint PrintsRequested {
			get{
				return (printsRequested);
			}
			set{
				// No lower or upper bound is enforced; 0 is accepted.
				printsRequested = value;
			}
		}

		/// <summary>
		/// Property that returns and sets the Frame ID
		/// </summary>
		[XmlElement("FrameID")]
		public uint FrameID {
			get{
				return (frameID);
			}
			set{
				// OrderData.GetFrameByID compares this kind of value against Frame.Number.
				frameID = value;
			}
		}		


		/// <summary>
		/// Property that returns and sets the Product Adjust
		/// </summary>
		[XmlElement("ProductAdjust")]
		public string ProductAdjust {
			get{
				return (productAdjust);
			}
			set{
				productAdjust = value;
			}
		}
		#endregion		
	}
}
