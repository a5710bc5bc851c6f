/*
 * Defines the data objects for an order exchanged as XML: billing, customer, dealer, delivery,
 * delivery recipient and photo composition records, each mapped to named XML elements through
 * System.Xml.Serialization attributes. XmlSerializer first builds each object with its public
 * parameterless constructor, which fills most string fields with empty strings. It then passes
 * each element it reads to the matching property setter. Every string and object setter ignores
 * null, so a field keeps its earlier value and a null input never erases it. CustomerData holds
 * PaymentData, DeliveryData and BillingData instances, and DeliveryData holds DeliveryInstructions
 * and a PickPoint, so writing a customer produces a nested element tree.
 */
namespace fenvavik.utils.IOF
{
		using System.Xml.Serialization;
		using System.Collections;
		
		/// <summary>
		/// Clase que representa los datos de facturaciуn del usuario de FENVAVIK.
		/// </summary>
		[XmlRoot("BillingData", IsNullable=true)]
		public class BillingData : IPersonalContactData
		{

				// Campos
				private string billingID = null;
				/// <summary>
				/// These fields start null, but the constructor sets all twelve to empty strings.
				/// Because the setters also drop null, the getters of a constructed BillingData
				/// never return null.
				/// </summary>
				private string billingCompanyName = null;
				private string billingFirstName = null;
				private string billingLastName = null;
				private string billingAddress = null;
				private string billingPostalCode = null;
				private string billingCity = null;
				private string billingProvince = null;
				private string billingCountry = null;
				private string billingTelephoneNumber = null;
				private string billingMobileNumber = null;
				private string billingEmail = null;

				// Propiedades...

	/// <summary>
	/// Constructor por defecto
	/// </summary>
	public BillingData()
	{
								billingID = "";
								billingCompanyName = "";
								billingFirstName = "";
								billingLastName = "";
								billingAddress = "";
								billingPostalCode = "";;
								billingCity = "";
								billingProvince = "";
								billingCountry = "";
								billingTelephoneNumber = "";
								billingMobileNumber = "";
								billingEmail = "";
	}

				/// <summary>
				/// The element names carry a Billing prefix, so this record's XML stays distinct
				/// from the customer, dealer and delivery records, even though the C# property
				/// names are the same.
				/// </summary>
				[XmlElement("BillingFirstName")]
				public string FirstName
				{
						set
						{
								// A null assignment is skipped rather than stored, so FirstName
								// keeps its last non-null value, which starts as an empty string.
								// To clear it, assign an empty string.
								if(value != null)
								{
										billingFirstName = value;
								}
						}
						get
						{
								return billingFirstName;
						}
				}

				[XmlElement("BillingLastName")]
				public string LastName
				{
						set
						{
								if(value != null)
								{
										billingLastName = value;
								}
						}
						get
						{
								return billingLastName;
						}
				}

				[XmlElement("BillingMobileNumber")]
				public string MobileNumber
				{
						set
						{
								if(value != null)
								{
										billingMobileNumber = value;
								}
						}
						get
						{
								return billingMobileNumber;
						}
				}

				[XmlElement("BillingID")]
				public string ID
				{
						set
						{
								if(value != null)
								{
										billingID = value;
								}
						}
						get
						{
								return billingID;
						}
				} 

				/// <summary>
				/// Name holds the company name, not a person's name, and is written as
				/// BillingCompanyName.
				/// </summary>
				[XmlElement("BillingCompanyName")]
				public string Name
				{
						set
						{
								if(value != null)
								{
										billingCompanyName = value;
								}
						}
						get
						{
								return billingCompanyName;
						}
				} 

				[XmlElement("BillingAddress")]
				public string Address
				{
						set
						{
								if(value != null)
								{
										billingAddress = value;
								}
						}
						get
						{
								return billingAddress;
						}
				} 

				[XmlElement("BillingPostalCode")]
				public string PostalCode
				{
						set
						{
								if(value != null)
								{
										billingPostalCode = value;
								}
						}
						get
						{
								return billingPostalCode;
						}
				} 

				[XmlElement("BillingCity")]
				public string City
				{
						set
						{
								if(value != null)
								{
										billingCity = value;
								}
						}
						get
						{
								return billingCity;
						}
				} 

				[XmlElement("BillingProvince")]
				public string Province
				{
						set
						{
								if(value != null)
								{
										billingProvince = value;
								}
						}
						get
						{
								return billingProvince;
						}
				}		

				[XmlElement("BillingCountry")]
				public string Country
				{
						set
						{
								if(value != null)
								{
										billingCountry = value;
								}
						}
						get
						{
								return billingCountry;
						}
				}		

				[XmlElement("BillingTelephoneNumber")]
				public string TelephoneNumber
				{
						set
						{
								if(value != null)
								{
										billingTelephoneNumber = value;
								}
						}
						get
						{
								return billingTelephoneNumber;
						}
				} 

				/// <summary>
				/// Follows the same rule as the other setters: null leaves the current address
				/// untouched.
				/// </summary>
				[XmlElement("BillingEmail")]
				public string Email
				{
						set
						{
								if(value != null)
								{
										billingEmail = value;
								}
						}
						get
						{
								return billingEmail;
						}
				}
		}

		/// <summary>
		/// Clase que representa los datos de un bloque de formato fотografico.
		/// </summary>
		[XmlRoot("Composition", IsNullable=true)]
		public class Composition : IPaperFormat
		{
				// Campos
				private uint compositionNumber = 0;
				/// <summary>
				/// The constructor replaces this null with an empty ArrayList, and the setter
				/// refuses null, so FrameIDList is never null on a constructed Composition.
				/// </summary>
				private ArrayList frameIDList = null;
				private string templateRef = null;
				private uint previewFrameNumberID = 0;
				private string backPrintText = null;
				/// <summary>
				/// Being uint, printsRequested cannot go negative. It starts at 0 and no setter
				/// range-checks it.
				/// </summary>
				private uint printsRequested = 0;
				// Propiedades...
	/// <summary>
	/// Constructor por defecto.
	/// </summary>
	public Composition()
	{
				compositionNumber = 0;
				frameIDList = new ArrayList();
				templateRef = "";
				previewFrameNumberID = 0;
				backPrintText = "";
				printsRequested = 0;
	}

				/// <summary>
				/// Number and the other uint properties accept any value, zero included. They need
				/// no null check because uint is a value type.
				/// </summary>
				[XmlElement("CompositionNumber")]
				public uint Number
				{
						set
						{
								compositionNumber = value;
						}
						get
						{
								return compositionNumber;
						}
				}

				[XmlElement("BackPrintText")]
				public string BackPrintText
				{
						set
						{
								if(value != null)
								{
										backPrintText = value;
								}
						}
						get
						{
								return backPrintText;
						}
				}

				[XmlElement("PrintsRequested")]
				public uint PrintsRequested
				{
						set
						{
								printsRequested = value;
						}
						get
						{
								return printsRequested;
						}
				}

				/// <summary>
				/// The list is written as a FrameIDList wrapper element with one FrameID child per
				/// entry. The mapping declares uint as the only item type, so entries should be
				/// boxed uint values such as 7u rather than the int 7.
				/// </summary>
				[XmlArray("FrameIDList"),XmlArrayItem("FrameID",typeof(uint))]
				public ArrayList FrameIDList
				{
						set
						{
								if(value != null)
								{
										// Only the reference is stored, not a copy, so later
										// changes the caller makes to the same ArrayList show up
										// in this composition.
										frameIDList = value;
								}
						}
						get
						{
								return frameIDList;
						}
				}

				[XmlElement("TemplateRef")]
				public string TemplateRef
				{
						set
						{
								if(value != null)
								{
										templateRef = value;
								}
						}
						get
						{
								return templateRef;
						}
				}

				/// <summary>
				/// The shown code does not check that this number appears in FrameIDList. Any uint,
				/// including 0, is stored as given.
				/// </summary>
				[XmlElement("PreviewFrameNumberID")]
				public uint PreviewFrameNumberID
				{
						set
						{
								previewFrameNumberID = value;
						}
						get
						{
								return previewFrameNumberID;
						}
				}
		}
		/// <summary>
		/// Clase que encapsula los datos de cliente relativos a FENVAVIK.
		/// </summary>
		[XmlRoot("CustomerData",IsNullable=false)]
		public class CustomerData: IPersonalContactData
		{

				// Campos
				private string customerID = null;
				private string customerCompanyName = null;
				private string customerFirstName = null;
				private string customerLastName = null;
				private string customerAddress = null;
				private string customerPostalCode = null;
				private string customerCity = null;
				private string customerProvince = null;
				private string customerCountry = null;
				private string customerTelephoneNumber = null;
				private string customerMobileNumber = null;
				private string customerEmail = null;
				/// <summary>
				/// customerNif is the only string field the constructor does not set. CustomerNif
				/// therefore returns null until a non-null value is assigned, while every other
				/// string getter starts at an empty string.
				/// </summary>
				private string customerNif = null;
				private PaymentData paymentData = null;
				private DeliveryData deliveryData = null;
				private BillingData billingData = null;
				

				// Propiedades...

	/// <summary>
	/// Constructor.
	/// </summary>
	public CustomerData()
	{
								customerID = "";
								customerCompanyName = "";
								customerFirstName = "";
								customerLastName = "";
								customerAddress = "";
								customerPostalCode = "";;
								customerCity = "";
								customerProvince = "";
								customerCountry = "";
								customerTelephoneNumber = "";
								customerMobileNumber = "";
								customerEmail = "";
								// Payment and delivery objects are created at construction, so
								// callers can fill them directly, for example
								// customer.DeliveryData.DeliveryMethod = "SEND", without first
								// checking for null.
								paymentData = new PaymentData();
								deliveryData = new DeliveryData();
								// Billing data starts null. XmlSerializer leaves a null
								// BillingData out of the written XML, so a BillingData element
								// appears only once an object is supplied.
								billingData = null;
	}

				[XmlElement("CustomerFirstName")]
				public string FirstName
				{
						set
						{
								if(value != null)
								{
										customerFirstName = value;
								}
						}
						get
						{
								return customerFirstName;
						}
				}

				[XmlElement("CustomerLastName")]
				public string LastName
				{
						set
						{
								if(value != null)
								{
										customerLastName = value;
								}
						}
						get
						{
								return customerLastName;
						}
				}

				[XmlElement("CustomerMobileNumber")]
				public string MobileNumber
				{
						set
						{
								if(value != null)
								{
										customerMobileNumber = value;
								}
						}
						get
						{
								return customerMobileNumber;
						}
				}


				[XmlElement("CustomerID")]
				public string ID
				{
						set
						{
								if(value != null)
								{
										customerID = value;
								}
						}
						get
						{
								return customerID;
						}
				} 

				[XmlElement("CustomerCompanyName")]
				public string Name
				{
						set
						{
								if(value != null)
								{
										customerCompanyName = value;
								}
						}
						get
						{
								return customerCompanyName;
						}
				} 

				[XmlElement("CustomerAddress")]
				public string Address
				{
						set
						{
								if(value != null)
								{
										customerAddress = value;
								}
						}
						get
						{
								return customerAddress;
						}
				} 

				[XmlElement("CustomerPostalCode")]
				public string PostalCode
				{
						set
						{
								if(value != null)
								{
										customerPostalCode = value;
								}
						}
						get
						{
								return customerPostalCode;
						}
				} 

				[XmlElement("CustomerCity")]
				public string City
				{
						set
						{
								if(value != null)
								{
										customerCity = value;
								}
						}
						get
						{
								return customerCity;
						}
				} 

				[XmlElement("CustomerProvince")]
				public string Province
				{
						set
						{
								if(value != null)
								{
										customerProvince = value;
								}
						}
						get
						{
								return customerProvince;
						}
				}		

				[XmlElement("CustomerCountry")]
				public string Country
				{
						set
						{
								if(value != null)
								{
										customerCountry = value;
								}
						}
						get
						{
								return customerCountry;
						}
				}		

				[XmlElement("CustomerTelephoneNumber")]
				public string TelephoneNumber
				{
						set
						{
								if(value != null)
								{
										customerTelephoneNumber = value;
								}
						}
						get
						{
								return customerTelephoneNumber;
						}
				} 

				[XmlElement("CustomerEmail")]
				public string Email
				{
						set
						{
								if(value != null)
								{
										customerEmail = value;
								}
						}
						get
						{
								return customerEmail;
						}
				}

				/// <summary>
				/// Written as the CustomerNif element. Its setter ignores null like the others, so
				/// a NIF cannot be cleared back to null through this property.
				/// </summary>
				[XmlElement("CustomerNif")]
				public string CustomerNif
				{
						set
						{
								if(value != null)
								{
										customerNif = value;
								}
						}
						get
						{
								return customerNif;
						}
				}

				/// <summary>
				/// The nested objects are returned by reference, so changes made through the
				/// returned PaymentData alter this customer's data directly.
				/// </summary>
				[XmlElement("PaymentData")]
				public PaymentData PaymentData
				{
						set
						{
								if(value != null)
								{
										paymentData = value;
								}
						}
						get
						{
								return paymentData;
						}
				}		
		
				[XmlElement("DeliveryData")]
				public DeliveryData DeliveryData
				{
						set
						{
								if(value != null)
								{
										deliveryData = value;
								}
						}
						get
						{
								return deliveryData;
						}
				}		

				[XmlElement("BillingData")]
				public BillingData BillingData
				{
						set
						{
								// Because null is ignored, a BillingData stays attached once
								// assigned. This property has no way to detach it, so it remains
								// in all later output.
								if(value != null)
								{
										billingData = value;
								}
						}
						get
						{
								return billingData;
						}
				}		
		}
		/// <summary>
		/// Clase que encapsula los datos del comercio en el que se procesa el pedido.
		/// </summary>
		[XmlRoot("DealerData", IsNullable=false)]
		public class DealerData: IPersonalContactData
		{
				/// <summary>
				/// retailData has no initializer and the constructor does not set it, so Retailer
				/// returns null and is left out of the XML until an object is assigned.
				/// </summary>
				private RetailData retailData;
				private string dealerID = null;
				private string dealerCompanyName = null;
				private string dealerFirstName = null;
				private string dealerLastName = null;
				private string dealerAddress = null;
				private string dealerPostalCode = null;
				private string dealerCity = null;
				private string dealerProvince = null;
				private string dealerCountry = null;
				private string dealerTelephoneNumber = null;
				private string dealerMobileNumber = null;
				private string dealerEmail = null;
				private string sourceDeviceType = null;
				private string softwareVersion = null;
				private string softwareLicense = null;
				private string sourceComputerName = null;
				private string sourceComputerID = null;
				private string route = null;
				/// <summary>
				/// dealerOriginalID and dealerOriginalName are also skipped by the constructor and
				/// start null, unlike the neighbouring string fields.
				/// </summary>
				private string dealerOriginalID = null;
				private string dealerOriginalName = null;

	/// <summary>
	/// Gives eighteen of the twenty string fields an empty string. The two original-dealer fields
	/// and the retailer reference stay null.
	/// </summary>
	public DealerData()
	{
								dealerID = "";
								dealerCompanyName = "";
								dealerFirstName = "";
								dealerLastName = "";
								dealerAddress = "";
								dealerPostalCode = "";;
								dealerCity = "";
								dealerProvince = "";
								dealerCountry = "";
								dealerTelephoneNumber = "";
								dealerMobileNumber = "";
								dealerEmail = "";
								sourceDeviceType = "";
								softwareVersion = "";
								softwareLicense = "";
								sourceComputerName = "";
								sourceComputerID = "";
								route = "";
	}
				// Propiedades...

				[XmlElement("DealerFirstName")]
				public string FirstName
				{
						set
						{
								if(value != null)
								{
										dealerFirstName = value;
								}
						}
						get
						{
								return dealerFirstName;
						}
				}

				[XmlElement("DealerLastName")]
				public string LastName
				{
						set
						{
								if(value != null)
								{
										dealerLastName = value;
								}
						}
						get
						{
								return dealerLastName;
						}
				}

				[XmlElement("DealerMobileNumber")]
				public string MobileNumber
				{
						set
						{
								if(value != null)
								{
										dealerMobileNumber = value;
								}
						}
						get
						{
								return dealerMobileNumber;
						}
				}


				[XmlElement("DealerID")]
				public string ID
				{
						set
						{
								if(value != null)
								{
										dealerID = value;
								}
						}
						get
						{
								return dealerID;
						}
				} 

				/// <summary>
				/// Name holds the dealer's company name and is written as DealerCompanyName.
				/// </summary>
				[XmlElement("DealerCompanyName")]
				public string Name
				{
						set
						{
								if(value != null)
								{
										dealerCompanyName = value;
								}
						}
						get
						{
								return dealerCompanyName;
						}
				} 

				[XmlElement("DealerAddress")]
				public string Address
				{
						set
						{
								if(value != null)
								{
										dealerAddress = value;
								}
						}
						get
						{
								return dealerAddress;
						}
				} 

				[XmlElement("DealerPostalCode")]
				public string PostalCode
				{
						set
						{
								if(value != null)
								{
										dealerPostalCode = value;
								}
						}
						get
						{
								return dealerPostalCode;
						}
				} 

				[XmlElement("DealerCity")]
				public string City
				{
						set
						{
								if(value != null)
								{
										dealerCity = value;
								}
						}
						get
						{
								return dealerCity;
						}
				} 

				[XmlElement("DealerProvince")]
				public string Province
				{
						set
						{
								if(value != null)
								{
										dealerProvince = value;
								}
						}
						get
						{
								return dealerProvince;
						}
				}		

				[XmlElement("DealerCountry")]
				public string Country
				{
						set
						{
								if(value != null)
								{
										dealerCountry = value;
								}
						}
						get
						{
								return dealerCountry;
						}
				}		

				[XmlElement("DealerTelephoneNumber")]
				public string TelephoneNumber
				{
						set
						{
								if(value != null)
								{
										dealerTelephoneNumber = value;
								}
						}
						get
						{
								return dealerTelephoneNumber;
						}
				} 

				[XmlElement("DealerEmail")]
				public string Email
				{
						set
						{
								if(value != null)
								{
										dealerEmail = value;
								}
						}
						get
						{
								return dealerEmail;
						}
				}
				
				/// <summary>
				/// The property is backed by the field named route and written as the DealerRoute
				/// element.
				/// </summary>
				[XmlElement("DealerRoute")]
				public string DealerRoute
				{
						set
						{
								if(value != null)
								{
										route = value;
								}
						}
						get
						{
								return route;
						}
				}

				[XmlElement("SourceDeviceType")]
				public string SourceDeviceType
				{
						set
						{
								if(value != null)
								{
										sourceDeviceType = value;
								}
						}
						get
						{
								return sourceDeviceType;
						}
				}
		
				[XmlElement("SoftwareVersion")]
				public string SoftwareVersion
				{
						set
						{
								if(value != null)
								{
										softwareVersion = value;
								}
						}
						get
						{
								return softwareVersion;
						}
				}

				[XmlElement("SoftwareLicense")]
				public string SoftwareLicense
				{
						set
						{
								if(value != null)
								{
										softwareLicense = value;
								}
						}
						get
						{
								return softwareLicense;
						}
				}

				[XmlElement("SourceComputerName")]
				public string SourceComputerName
				{
						set
						{
								if(value != null)
								{
										sourceComputerName = value;
								}
						}
						get
						{
								return sourceComputerName;
						}
				}

				[XmlElement("SourceComputerID")]
				public string SourceComputerID
				{
						set
						{
								if(value != null)
								{
										sourceComputerID = value;
								}
						}
						get
						{
								return sourceComputerID;
						}
				}

				/// <summary>
				/// The original-dealer pair is stored separately from ID and Name, so setting one
				/// pair leaves the other unchanged.
				/// </summary>
				[XmlElement("DealerOriginalID")]
				public string DealerOriginalID
				{
						set
						{
								if(value != null)
								{
										dealerOriginalID = value;
								}
						}
						get
						{
								return dealerOriginalID;
						}
				}

				[XmlElement("DealerOriginalName")]
				public string DealerOriginalName
				{
						set
						{
								if(value != null)
								{
										dealerOriginalName = value;
								}
						}
						get
						{
								return dealerOriginalName;
						}
				}

				/// <summary>
				/// Accepts only a non-null RetailData, written under the Retailer element.
				/// </summary>
				[XmlElement("Retailer")]
				public RetailData Retailer
				{
						set
						{
								if(value!=null)
								{
										retailData = value;
								}
						}
						get
						{
								return retailData;
						}
				}
		
		}
		/// <summary>
		/// Clase que encapsula los datos de entrega asociados al pedido actual.
		/// </summary>
		[XmlRoot("DeliveryData", IsNullable=false)]
		public class DeliveryData
		{

				// Campos
				private string deliveryMethod = null;
				private string deliveryDescription = null;
				/// <summary>
				/// deliveryCost is not set by the constructor and keeps its field initializer of 0,
				/// while deliveryTime is reset to 0 there.
				/// </summary>
				private float deliveryTime = 0;
				private float deliveryCost = 0;
				private string deliveryCurrency = null;
				private string deliveryTrackNumber = null;
				private DeliveryInstructions deliveryInstructions = null;
				private PickPoint pickPoint = null;
				/// <summary>
				/// The two arrays list the only values that DeliveryMethod and DeliveryCurrency
				/// accept. As private fields with no properties, they are never written to XML.
				/// </summary>
				private string[] deliveryOptionsStr = null;
				private string[] deliveryCurrencyStr = null;

				// Propiedades...

	public DeliveryData()
	{
								deliveryDescription = "";
								deliveryCurrency = "";
								deliveryTrackNumber = "";
								deliveryTime = 0;
								// The arrays must be filled before deliveryMethod and
								// deliveryCurrency are taken from index 0 just below. Index 0, the
								// empty string, is both the starting value and the fallback for
								// rejected input.
								deliveryOptionsStr = new string[3];
								deliveryOptionsStr[0] = "";
								deliveryOptionsStr[1] = "SEND";
								deliveryOptionsStr[2] = "PICK";
								deliveryCurrencyStr = new string[3];
								deliveryCurrencyStr[0] = "";
								deliveryCurrencyStr[1] = "EUR";
								deliveryCurrencyStr[2] = "DOL";
								deliveryMethod = deliveryOptionsStr[0];
								deliveryCurrency = deliveryCurrencyStr[0];
								// The instructions and pick point start null, so each is omitted
								// from the XML until an object is assigned. Their setters ignore
								// null, so once set they cannot be removed this way.
								deliveryInstructions = null;
								pickPoint = null;
	}

				[XmlElement("DeliveryMethod")]
				public string DeliveryMethod
				{
						set
						{
								if(value != null)
								{
										for (int i = 0; i < deliveryOptionsStr.Length; i++)
										{
												// The == comparison is an ordinal, case-sensitive
												// match. "PICK" is stored as given, but "pick" or
												// "Send" matches nothing and falls through to the
												// fallback.
												if (deliveryOptionsStr[i] == value)
												{
														deliveryMethod = value;
														// Returning here skips the fallback assignment after
														// the loop.
														return;
												}
										}
										// An unmatched non-null value resets the method to the
										// empty string instead of keeping the previous choice.
										// Only null leaves the method as it was.
										deliveryMethod = deliveryOptionsStr[0];
								}
						}
						get
						{
								return deliveryMethod;
						}
				}

				[XmlElement("DeliveryDescription")]
				public string DeliveryDescription
				{
						set
						{
								if(value != null)
								{
										deliveryDescription = value;
								}
						}
						get
						{
								return deliveryDescription;
						}
				}


				[XmlElement("DeliveryTime")]
				public float DeliveryTime
				{
						set
						{
								// value >= 0 is false for negative numbers and for NaN, so both
								// are ignored and the previous time is kept. For example, setting
								// -2 after 3.5 leaves 3.5.
								if(value >= 0)
								{
										deliveryTime = value;
								}
						}
						get
						{
								return deliveryTime;
						}
				} 

				[XmlElement("DeliveryCost")]
				public float DeliveryCost
				{
						set
						{
								// Follows the same rule as DeliveryTime: 0 is accepted, while a
								// negative cost such as -0.01 or NaN is dropped.
								if(value >= 0)
								{
										deliveryCost = value;
								}
						}
						get
						{
								return deliveryCost;
						}
				} 

				[XmlElement("DeliveryCurrency")]
				public string DeliveryCurrency
				{
						set
						{
								if(value != null)
								{
										// Works like DeliveryMethod but over "", "EUR" and "DOL".
										// For example, "EUR" is kept, while "USD" or "eur" resets
										// the currency to the empty string.
										for (int i = 0; i < deliveryCurrencyStr.Length; i++)
										{
												if (deliveryCurrencyStr[i] == value)
												{

														deliveryCurrency = value;
														return;
												}
										}
										deliveryCurrency = deliveryCurrencyStr[0];
								}
						}
						get
						{
								return deliveryCurrency;
						}
				}

				[XmlElement("DeliveryTrackNumber")]
				public string DeliveryTrackNumber
				{
						set
						{
								if(value != null)
								{
										deliveryTrackNumber = value;
								}
						}
						get
						{
								return deliveryTrackNumber;
						}
				}

				[XmlElement("DeliveryInstructions")]
				public DeliveryInstructions DeliveryInstructions
				{
						set
						{
								if(value != null)
								{
										deliveryInstructions = value;
								}
						}
						get
						{
								return deliveryInstructions;
						}
				}		
		
				[XmlElement("PickPoint")]
				public PickPoint PickPoint
				{
						set
						{
								if(value != null)
								{
										pickPoint = value;
								}
						}
						get
						{
								return pickPoint;
						}
				}

		}

		/// <summary>
		/// Clase que encapsula los datos del destinatario de la entrega del pedido.
		/// </summary>
		[XmlRoot("DeliveryInstructions", IsNullable=true)]
		public class DeliveryInstructions: IPersonalContactData
		{

				// Campos
				private string deliveryID = null;
				/// <summary>
				/// Uses the same twelve-field layout as BillingData. The constructor sets every
				/// field to an empty string, so the getters start non-null.
				/// </summary>
				private string deliveryCompanyName = null;
				private string deliveryFirstName = null;
				private string deliveryLastName = null;
				private string deliveryAddress = null;
				private string deliveryPostalCode = null;
				private string deliveryCity = null;
				private string deliveryProvince = null;
				private string deliveryCountry = null;
				private string deliveryTelephoneNumber = null;
				private string deliveryMobileNumber = null;
				private string deliveryEmail = null;
				

				// Propiedades...

	/// <summary>
	/// Constructor por defecto
	/// </summary>
	public DeliveryInstructions()
	{

								deliveryID = "";
								deliveryCompanyName = "";
								deliveryFirstName = "";
								deliveryLastName = "";
								deliveryAddress = "";
								deliveryPostalCode = "";;
								deliveryCity = "";
								deliveryProvince = "";
								deliveryCountry = "";
								deliveryTelephoneNumber = "";
								deliveryMobileNumber = "";
								deliveryEmail = "";
	}

				/// <summary>
				/// The Delivery prefix on the element names keeps these fields distinct from the
				/// customer's own contact elements in the same document.
				/// </summary>
				[XmlElement("DeliveryFirstName")]
				public string FirstName
				{
						set
						{
								if(value != null)
								{
										deliveryFirstName = value;
								}
						}
						get
						{
								return deliveryFirstName;
						}
				}

				[XmlElement("DeliveryLastName")]
				public string LastName
				{
						set
						{
								if(value != null)
								{
										deliveryLastName = value;
								}
						}
						get
						{
								return deliveryLastName;
						}
				}

				[XmlElement("DeliveryMobileNumber")]
				public string MobileNumber
				{
						set
						{
								if(value != null)
								{
										deliveryMobileNumber = value;
								}
						}
						get
						{
								return deliveryMobileNumber;
						}
				}


				[XmlElement("DeliveryID")]
				public string ID
				{
						set
						{
								if(value != null)
								{
										deliveryID = value;
								}
						}
						get
						{
								return deliveryID;
						}
				} 

				/// <summary>
				/// Name holds the recipient company's name and is written as DeliveryCompanyName.
				/// </summary>
				[XmlElement("DeliveryCompanyName")]
				public string Name
				{
						set
						{
								if(value != null)
								{
										deliveryCompanyName = value;
								}
						}
						get
						{
								return deliveryCompanyName;
						}
				} 

				[XmlElement("DeliveryAddress")]
				public string Address
				{
						set
						{
								if(value != null)
								{
										deliveryAddress = value;
								}
						}
						get
						{
								return deliveryAddress;
						}
				} 

				[XmlElement("DeliveryPostalCode")]
				public string PostalCode
				{
						set
						{
								if(value != null)
								{
										deliveryPostalCode = value;
								}
						}
						get
						{
								return deliveryPostalCode;
						}
				} 

				[XmlElement("DeliveryCity")]
				public string City
				{
						set
						{
								if(value != null)
								{
										deliveryCity = value;
								}
						}
						get
						{
								return deliveryCity;
						}
				} 

				[XmlElement("DeliveryProvince")]
				public string Province
				{
						set
						{
								if(value != null)
								{
										deliveryProvince = value;
								}
						}
						get
						{
								return deliveryProvince;
						}
				}		

				[XmlElement("DeliveryCountry")]
				public string Country
				{
						set
						{
								if(value != null)
								{
										deliveryCountry = value;
								}
						}
						get
						{
								return deliveryCountry;
						}
				}		

				[XmlElement("DeliveryTelephoneNumber")]
				public string TelephoneNumber
				{
						set
						{
								if(value != null)
								{
										deliveryTelephoneNumber = value;
								}
						}
						get
						{
								return deliveryTelephoneNumber;
						}
				} 

				/// <summary>
				/// Like every setter in this class, this one ignores a null email. To clear the
				/// value, assign an empty string.
				/// </summary>
				[XmlElement("DeliveryEmail")]
				public string Email
				{
						set
						{
								if(value != null)
								{
										deliveryEmail = value;
								}
						}
						get
						{
								return deliveryEmail;
						}
				}
		}
	}
