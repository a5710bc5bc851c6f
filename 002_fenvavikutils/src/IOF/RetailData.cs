#region Using Directives

using System.Xml;
using System.Xml.Serialization;

#endregion

namespace fenvavik.utils.IOF {
	/// <summary>
	/// Retail Data class manage attributes a Retail Data when the customer decided to take his pictures from someplace else.
	/// </summary>
	[XmlRoot("RetailData", Namespace="", IsNullable=false)]
	public class RetailData:IContactData, IPersonalContactData{
		#region Private Members
		private string dealerID = null;
		private string retailID = null;
		private string retailCompanyName = null;
		private string retailFirstName = null;
		private string retailLastName = null;
		private string retailAddress = null;
		private string retailPostalCode = null;
		private string retailCity = null;
		private string retailProvince = null;
		private string retailCountry = null;
        private string retailTelephoneNumber = null;
		private string retailMobileNumber = null;
		private string retailEmail = null;
		#endregion
		#region Constructor Method
		/// <summary>
		/// Basic constructor
		/// </summary>
		public RetailData(){
			// This goes through the property rather than the field. The effect is the same, since
			// an empty string passes the null check.
			DealerID = "";
			retailID = "";
			retailCompanyName = "";
			retailFirstName = "";
			retailLastName = "";
			retailAddress = "";
			retailPostalCode = "";
			retailCity = "";
			retailProvince = "";
			retailCountry = "";
            retailTelephoneNumber = "";
			retailMobileNumber = "";			
			retailEmail = "";						
		}
		#endregion
		#region Public Properties

		/// <summary>
		/// Property that returns and sets the Dealer First Name
		/// </summary>
		[XmlElement("DealerFirstName")]
		public string FirstName {
			// The properties read from retail fields but map to Dealer element names. The XML
			// element names are what files depend on.
			get{
				return (retailFirstName);
			}
			set{
				if (value != null){
					retailFirstName = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Dealer Last Name
		/// </summary>
		[XmlElement("DealerLastName")]
		public string LastName {
			get{
				return (retailLastName);
			}
			set{
				if (value != null){
					retailLastName = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Dealer Mobile Number
		/// </summary>
		[XmlElement("DealerMobileNumber")]
		public string MobileNumber {
			get{
				return (retailMobileNumber);
			}
			set{
				if (value != null){
					retailMobileNumber = value;
				}
			}
		}


		/// <summary>
		/// Property that returns and sets the Dealer ID
		/// </summary>
		[XmlElement("DealerID")]
		public string DealerID {
			get{
				return (dealerID);
			}
			// A null value is ignored, like every setter in this class, so the getters never
			// return null.
			set{
				if (value != null){
					dealerID = value;
				}
			}
		}
		/// <summary>
		/// Property that returns and sets the Retail ID
		/// </summary>
		[XmlElement("RetailID")]
		public string ID {
			// RetailID is a separate element from DealerID; each has its own field.
			get{
				return (retailID);
			}
			set{
				if (value != null){
					retailID = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Retail Company Name
		/// </summary>
		[XmlElement("RetailCompanyName")]
		public string Name {
			// Name maps to the company name element, not to the first or last name.
			get{
				return (retailCompanyName);
			}
			set{
				if (value != null){
					retailCompanyName = value;
				}
			}
		}
		
		/// <summary>
		/// Property that returns and sets the Dealer Address
		/// </summary>
		[XmlElement("DealerAddress")]
		public string Address {
			get{
				return (retailAddress);
			}
			set{
				if (value != null){
					retailAddress = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Dealer Postal Code
		/// </summary>
		[XmlElement("DealerPostalCode")]
		public string PostalCode {
			get{
				return (retailPostalCode);
			}
			set{
				if (value != null){
					retailPostalCode = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Dealer City
		/// </summary>
		[XmlElement("DealerCity")]
		public string City {
			get{
				return (retailCity);
			}
			set{
				if (value != null){
					retailCity = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Dealer Province
		/// </summary>
		[XmlElement("DealerProvince")]
		public string Province {
			get{
				return (retailProvince);
			}
			set{
				if (value != null){
					retailProvince = value;
				}
			}
		}

		/// <summary>
		/// Dealer Country
		/// </summary>
		[XmlElement("DealerCountry")]
		public string Country {
			get{
				return (retailCountry);
			}
			set{
				if (value != null){
					retailCountry = value;
				}
			}
		}

		
		/// <summary>
		/// Property that returns and sets the Dealer Telephone Number
		/// </summary>
		[XmlElement("DealerTelephoneNumber")]
		public string TelephoneNumber {
			get{
				return (retailTelephoneNumber);
			}
			set{
				if (value != null){
					retailTelephoneNumber = value;
				}
			}
		}

		/// <summary>
		/// Property that returns and sets the Dealer Email
		/// </summary>
		[XmlElement("DealerEmail")]
		public string Email {
			get{
				return (retailEmail);
			}
			set{
				if (value != null){
					retailEmail = value;
				}
			}
		}	
		#endregion	
	}
}
