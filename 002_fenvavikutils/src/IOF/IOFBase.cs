/*
 * Serves as the XML root IOF element of an order. It carries a version string, a converted-from
 * marker, and dealer, customer and order data. The constructor creates the dealer, customer and
 * order objects, while OrderReception stays null until a non-null value is assigned. Every setter
 * ignores null. ValidateAll validates OrderData first and then calls Validate, which does nothing
 * here and can be overridden.
 */
using System.Xml.Serialization;
using System.Xml;

namespace fenvavik.utils.IOF
{
	[XmlRootAttribute("IOF", Namespace="", IsNullable=false)]
	public class IOFBase : IValidate
	{  
	 //IOF base variable definitions

		private OrderReception orderReception = null;
		private OrderData orderData = null;
		private CustomerData customerData = null;
		private DealerData dealerData = null;
		private string convertedFrom = "";
		private string iofVersion = null;

		public IOFBase():base()
		{
			iofVersion		= "";
			dealerData		= new DealerData();
			customerData	= new CustomerData();
			orderData		= new OrderData();
			orderReception	= null;
		}

		[XmlElement("IOFVersion")]
		public string IOFVersion
		{
			get{return iofVersion;}
			set{if(value != null){iofVersion = value;}}
		}
		[XmlElement("ConvertedFrom")]
		public string ConvertedFrom
		{
			get{return convertedFrom;}
			set{if(value != null){convertedFrom = value;}}
		}

		[XmlElement("DealerData")]
		public virtual DealerData DealerData
		{
			get{return dealerData;}
			set{if(value != null){dealerData = value;}}
		}

		[XmlElement("CustomerData")]
		public CustomerData CustomerData
		{
			get{return customerData;}
			set{if(value != null){customerData = value;}}
		}

		[XmlElement("OrderData")]
		public OrderData OrderData
		{
			get{return orderData;}
			set{if(value != null){orderData = value;}}
		}
		[XmlElement("OrderReception")]
		public OrderReception OrderReception
		{
			get{return orderReception;}
			set{if(value != null){orderReception = value;}}
		}

		/// <summary>
		/// Empty here, so ValidateAll only validates the order data unless a subclass overrides
		/// this method.
		/// </summary>
		public virtual void Validate()
		{

		}

		public virtual void ValidateAll()
		{
			OrderData.ValidateAll();	/* Validate all dependend classes 
																	 * and after that validate itself.
																	 */
			Validate();
		}
	}
}
