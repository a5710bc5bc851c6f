#region Using Directives

using System.Xml.Serialization;

#endregion

namespace fenvavik.utils.IOF {
	/// <summary>
	/// Pick Point class manage the attributes a Pick Point when the customer decided to take his pictures from someplace else.
	/// </summary>
	[XmlRoot("PickPoint", Namespace="", IsNullable=true)]
	public class PickPoint:IContactData{

		#region Private Members
		private string pickPointID = null;
		private string pickPointName = null;
		private string pickPointAddress = null;
		private string pickPointPostalCode = null;
		private string pickPointCity = null;
		private string pickPointProvince = null;
        private string pickPointCountry = null;
        private string pickPointTelephoneNumber = null;
		private string pickPointEmail = null;		
		private string pickPointRoute = null;
		private string pickPointActivationKey = null;
		#endregion

		#region Constructor Method
		/// <summary>
		/// Basic constructor
		/// </summary>
		public PickPoint(){			
			// Every field starts empty and every setter ignores null, so no getter here returns
			// null.
			pickPointID = "";
			pickPointName = "";
			pickPointAddress= "";
			pickPointPostalCode = "";
			pickPointCity = "";
			pickPointProvince = "";
			pickPointCountry = "";
            pickPointTelephoneNumber = "";
			pickPointEmail = "";			
			pickPointRoute = "";
			pickPointActivationKey = "";
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Property that returns and sets the Pick Point ID
		/// </summary>
		[XmlElement("PickPointID")]
		public string ID {
			// The property is named ID, but the XML element is PickPointID. Files depend on the
			// element names, not the property names. The other properties follow the same pattern.
			get{
				return (pickPointID);
			}
			set{
				// Ignoring null also means an element that deserializes to null keeps the empty
				// default.
				if (value != null){
					pickPointID = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Pick Point Name
		/// </summary>
		[XmlElement("PickPointName")]
		public string Name {
			get{
				return (pickPointName);
			}
			set{
				if (value != null){
					pickPointName = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Pick Point Address
		/// </summary>
		[XmlElement("PickPointAddress")]
		public string Address {
			get{
				return (pickPointAddress);
			}
			set{
				if (value != null){
					pickPointAddress = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Pick Point Postal Code
		/// </summary>
		[XmlElement("PickPointPostalCode")]
		public string PostalCode {
			get{
				return (pickPointPostalCode);
			}
			set{
				if (value != null){
					pickPointPostalCode = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Pick Point City
		/// </summary>
		[XmlElement("PickPointCity")]
		public string City {
			get{
				return (pickPointCity);
			}
			set{
				if (value != null){
					pickPointCity = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Pick Point Province
		/// </summary>
		[XmlElement("PickPointProvince")]
		public string Province {
			get{
				return (pickPointProvince);
			}
			set{
				if (value != null){
					pickPointProvince = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Pick Point Country
		/// </summary>
		[XmlElement("PickPointCountry")]
		public string Country {
			get{
				return (pickPointCountry);
			}
			set{
				if (value != null){
					pickPointCountry = value;
				}
			}
		}
		
		/// <summary>
		/// Property that returns and sets the Pick Point Telephone Number
		/// </summary>
		[XmlElement("PickPointTelephoneNumber")]
		public string TelephoneNumber {
			get{
				return (pickPointTelephoneNumber);
			}
			set{
				if (value != null){
					pickPointTelephoneNumber = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Pick Point Email
		/// </summary>
		[XmlElement("PickPointEmail")]
		public string Email {
			get{
				return (pickPointEmail);
			}
			set{
				if (value != null){
					pickPointEmail = value;
				}
			}
		}
		
		/// <summary>
		/// Property that returns and sets the Pick Point Route
		/// </summary>
		[XmlElement("PickPointRoute")]
		public string PickPointRoute {
			// The property and element names both carry the PickPoint prefix here, unlike Address,
			// City and the others.
			get{
				return (pickPointRoute);
			}
			set{
				if (value != null){
					pickPointRoute = value;
				}
			}
		}		

		/// <summary>
		/// Property that returns and sets the Pick Point Activation Key
		/// </summary>
		[XmlElement("PickPointActivationKey")]
		public string PickPointActivationKey {
			get{
				return (pickPointActivationKey);
			}
			set{
				if (value != null){
					pickPointActivationKey = value;
				}
			}
		}
		#endregion		
	}
}
