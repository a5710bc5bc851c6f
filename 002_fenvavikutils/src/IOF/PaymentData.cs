#region Using Directives

using System.Xml;
using System.Xml.Serialization;

#endregion

namespace fenvavik.utils.IOF {
	/// <summary>
	/// Payment Data class manage the structure and information of a PaymentData defined in the IOF Specification
	/// The structure of a PaymentData object is as follow:
	/// 
	/// <PaymentData>			//Root Node
	///       <PaymentMethod>	//Contains the number of the payment method. See the document of the Standardization of the e-commerce in Spain ( Normalización del comercio electrónico en España)
	///		  <CustomerAccount> //Contains the username of the customer
	///       <CustomerPassword>//Contains the password of the customer
	/// </PaymentData>
	/// </summary>
	[XmlRoot("PaymentData", Namespace="", IsNullable=false)]
	public class PaymentData{
		/// <summary>
		/// Payment method enumeration
		/// </summary>
		public enum PaymentOptions:int{
			/// <summary>
			/// Cash payment method
			/// </summary>
			Cash				= 1,
			/// <summary>
			/// Credit Card payment method
			/// </summary>
			CreditCard			= 2,
			/// <summary>
			/// Pay on delivery payment method
			/// </summary>
			PayOnDelivery		= 3,
			/// <summary>
			/// Values are explicit because PaymentMethod stores the plain int rather than the enum.
			/// </summary>
			CashCard			= 4,
			/// <summary>
			/// Debit card payment method
			/// </summary>
			DebitCard			= 5,
			/// <summary>
			/// Pay on reception payment method
			/// </summary>
			PayOnReceipt		= 6,
			/// <summary>
			/// Bank account payment method
			/// </summary>
			BankAccount			= 7,
			/// <summary>
			/// Cash account payment method
			/// </summary>
			CashAccount			= 8,			
		}

		#region Private Members
		/// <summary>
		/// Payment Data contains the following properties:
		/// <ul>
		///		<li>Paid</li>
		///		<li>Payment method</li>
		///		<li>Customer Account</li>
		///		<li>Customer Password</li>		
		///	</ul>
		/// </summary>
		private int paymentMethod;
		private bool paid = false;
		private string customerAccount = null;
		private string customerPassword = null;
		#endregion

		#region Constructor Method
		/// <summary>
		/// Basic constructor
		/// </summary>
		public PaymentData(){
			// 1 matches PaymentOptions.Cash.
			paymentMethod = 1;
			customerAccount = "";
			customerPassword = "";
		}
		#endregion

		#region Public Properties


		/// <summary>
		/// Property that returns and sets the paid
		/// </summary>
		[XmlElement("Paid")]
		public bool Paid{
			get{
				return (paid);
			}
			set{
				paid = value;
			}
		}

		/// <summary>
		/// Property that returns and sets the Payment Method
		/// </summary>
		[XmlElement("PaymentMethod")]
		public int PaymentMethod {
			get{
				return (paymentMethod);
			}
			set{
				// Any int is accepted; it is not checked against PaymentOptions.
				paymentMethod = value;
			}
		}

		/// <summary>
		/// Property that returns and sets the Customer Account
		/// </summary>
		[XmlElement("CustomerAccount")]
		public string CustomerAccount{
			get{
				return (customerAccount);
			}
			set{
				// A null value is ignored, keeping the empty default or the previous value.
				if (value != null){
					customerAccount = value;
				}
			}
		}
				
		/// <summary>
		/// Property that returns and sets the Customer Password
		/// </summary>
		[XmlElement("CustomerPassword")]
		public string CustomerPassword{
			get{
				return (customerPassword);
			}
			set{
				if (value != null){
					customerPassword = value;
				}
			}
		}
		#endregion
	}
}
