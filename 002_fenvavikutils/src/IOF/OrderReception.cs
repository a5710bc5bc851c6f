#region Using Directives

using System.Xml;
using System.Xml.Serialization;

#endregion

namespace fenvavik.utils.IOF {
	/// <summary>
	/// Order Reception class manage the structure and information of a OrderReception defined in the IOF Specification
	/// The structure of a OrderReception object is as follow:
	/// 
	/// <OrderReception>			//Root Node
	///       <ProductionOrderNumber>//Contains the production order number
	///       <ReceptionDateAndTime>
	/// </OrderReception>
	/// </summary>
	[XmlRoot("OrderReception", Namespace="", IsNullable=true)]
	public class OrderReception{

		#region Private Members
		/// <summary>
		/// Order Reception contains the following properties:
		/// <ul>
		///		<li>Production order number</li>
		///		<li>Reception date and time</li>		
		///	</ul>
		/// </summary>
		private string productionOrderNumber = null;
		private IOFDateTime receptionDateAndTime = null;

		#endregion

		#region Constructor Method
		/// <summary>
		/// Basic constructor
		/// </summary>
		public OrderReception(){
			// The defaults ensure the getters never return null, since the setters ignore null.
			productionOrderNumber = "";
			receptionDateAndTime = new IOFDateTime();
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Property that returns and sets the Production Order Number
		/// </summary>
		[XmlElement("ProductionOrderNumber")]
		public string ProductionOrderNumber {
			get{
				return (productionOrderNumber);
			}
			set{		
				// A null value is ignored, so the empty default or the last value remains.
				if (value != null){			
					productionOrderNumber = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Reception Date and Time
		/// </summary>
		[XmlElement("ReceptionDateAndTime")]
		public IOFDateTime ReceptionDateAndTime {
			get{
				return (receptionDateAndTime);
			}
			set{
				if (value != null){
					receptionDateAndTime = value;
				}
			}
		}
		#endregion		
	}
}
