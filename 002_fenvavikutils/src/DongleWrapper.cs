using System;
using Aladdin.HASP;
using System.Collections;
using System.Xml;

namespace fenvavik.utils
{
	/// <summary>
	/// Static helpers around the Sentinel HASP API. Each check logs in to the key for a single
	/// feature and then logs out.
	/// </summary>
	public class DongleWrapper
	{
        /// <summary>
        /// Enum que hace referencia a los códigos de los features almacenados en el pendrive
        /// </summary>
        public enum FeatureName
		{
			/// <summary>
			/// These values are the feature ids stored on the key. Renumbering them changes which
			/// licence is checked.
			/// </summary>
			PhotobookMaker = 20,
			KioskOperative = 10,
			CreativeKiosk = 21,
			CreativePrint = 22
		}

        /// <summary>
        /// Enum que hace referencia a los vendors code del pendrive
        /// </summary>
        public enum VendorCode
        {
            Fenvavik=0,
            Draveza=1
        }

        /// <summary>
        /// Obtiene el código adecuado del vendor
        /// </summary>
        /// <param name="vendorcode">VendorCode</param>
        /// <returns>string con el codigo del vendor</returns>
		private static string GetVendorCode(VendorCode vendorcode)
		{
            string strVendor = string.Empty;
            // An unknown vendor yields an empty code, so the login that follows does not return
            // StatusOk.
            switch (vendorcode)
            {
                

                case VendorCode.Fenvavik:
                    strVendor="<VENDOR_CODE_PLACEHOLDER_1>";
                    break;

                case VendorCode.Draveza:
                    strVendor="<VENDOR_CODE_PLACEHOLDER_2>";
                    break;
                
                default:
                    strVendor=string.Empty;
                    break;

            }
            return strVendor;
		}

        /// <summary>
        /// Método “IsStatusOkFromFeature”. Este método recibe un feature enum y devuelve un valor booleano con el estado del dongle (true = datos correctos)
        /// </summary>
        /// <param name="vendor">Vendor </param>
        /// <param name="feaureName">Feature name</param>
        /// <returns>True si es correcto</returns>
		public static bool IsStatusOkFromFeature(VendorCode vendor, FeatureName feaureName)
		{
			// Only StatusOk counts as licensed. Any other status, such as no key or a feature not
			// found, returns false.
			bool isStatusOk= false;
			int feature=0;

			feature=(int)feaureName;
			HaspFeature hfeature=HaspFeature.FromFeature(feature);
			Hasp Hasp=new Hasp(hfeature);
			HaspStatus hs=Hasp.Login(GetVendorCode(vendor));
			if (hs==HaspStatus.StatusOk) 
				isStatusOk= true;
			Hasp.Logout();
			return isStatusOk;
		}

        /// <summary>
        /// Le pasa como parámetro
        /// </summary>
        /// <param name="feaureNames"></param>
        /// <returns></returns>
		public static bool IsStatusOkFromFeature(VendorCode vendor, FeatureName[] feaureNames)
		{
			// Stops at the first feature that fails. An empty array returns true without touching
			// the key.
			bool isStatus= true;
			int feature=0;
			Hasp Hasp=null;
			HaspStatus hs;
			string strVendorCode = GetVendorCode(vendor);
			for(int i = 0;isStatus && i< feaureNames.Length;i++)
			{
				feature=(int)feaureNames[i];
				Hasp=new Hasp(HaspFeature.FromFeature(feature));
				hs=Hasp.Login(strVendorCode);
				if (hs!=HaspStatus.StatusOk)  
					isStatus= false;
				Hasp.Logout();
			}
			return isStatus;
		}
       
        /// <summary>
        /// Método equivalente al anterior, que en vez de devolver el estado directamente devuelve el HaspStatus
        /// </summary>
        /// <param name="feaureName"></param>
        /// <returns></returns>
		public static HaspStatus GetStatusOkFromFeature(VendorCode vendor, FeatureName feaureName)
		{
			// Returns the raw login status so the caller can tell a missing key from a missing
			// feature.
			int feature=0;

			feature=(int)feaureName;
			HaspFeature hfeature=HaspFeature.FromFeature(feature);
			Hasp Hasp=new Hasp(hfeature);
			HaspStatus hs=Hasp.Login(GetVendorCode(vendor));

			Hasp.Logout();
			return hs;
		}

        /// <summary>
        /// Obtiene el estado del login con el vendorcode
        /// </summary>
        /// <param name="vendor">Vendor</param>
        /// <returns>Un string con el estado</returns>
		public static string  GetStatus(VendorCode vendor)
		{
			// Uses the default feature, so this only tests that a key for this vendor can be
			// logged in to. The status is returned as its enum name.
			HaspFeature hfeature=HaspFeature.Default;
			Hasp Hasp=new Hasp(hfeature);
			return Hasp.Login(GetVendorCode(vendor)).ToString();
		}

        /// <summary>
        /// Obtiene la info del dispositivo en un string codificado.
        /// </summary>
        /// <param name="vendor"></param>
        /// <param name="infoSalida">String con la info del dispositivo codificada</param>
        /// <returns>True si tiene éxito</returns>
		public static bool GetInfoDongle(VendorCode vendor,ref string infoSalida)
		{
			bool resultado=false;

			
			// The element and attribute order asked for here is the order GetHaspDongle reads back
			// positionally. If you change one, change the other.
			string formatString="<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspformat root=\"hasp_info\">" +
				"    <hasp>        <attribute name=\"id\" />        <attribute name=\"type\" />" +
				"        <feature>           <attribute name=\"id\" />"+
				"\t\t\t<attribute name=\"name\"/>"+
				"\t\t\t<attribute name=\"locked\" />"+
				"\t\t\t<attribute name=\"expired\" />"+
				"\t\t\t<attribute name=\"disabled\" />"+
				"\t\t\t<attribute name=\"usable\" />"+
				"        </feature>"+
				"\t\t <product>"+
				"\t\t\t<element name=\"id\"/>"+
				"\t\t\t<element name=\"name\"/>"+
				"\t\t</product>"+
				"    <license_manager>"+
				"        <attribute name=\"id\" />"+
				"        <attribute name=\"time\" />"+
				"        <element name=\"hostname\" />"+
				"        <element name=\"version\" />"+
				"        <element name=\"host_fingerprint\" />"+
				"     </license_manager>"+
				"    </hasp></haspformat>";
			// An empty haspscope places no limit on which keys are reported. The XML result is
			// returned through infoSalida.
			HaspStatus Status =Hasp.GetInfo("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope/>",formatString ,GetVendorCode(vendor),ref infoSalida);
			if(Status==HaspStatus.StatusOk)
				resultado=true;
	
			return resultado;
		}

        /// <summary>
        /// Obtiene la info de un dongle para operarlo desde código
        /// </summary>
        /// <returns>null si no tiene éxito</returns>
		public static HASPDongle GetHaspDongle(VendorCode vendor)
		{
			try
			{
				string info="";
				
				ArrayList featureList = new ArrayList();
                ArrayList productList = new ArrayList();
				if (GetInfoDongle(vendor,ref info))
				{
                    // A successful call with no text is treated the same as having no key.
                    if (info == string.Empty)
                        return null;

					XmlDocument XmlInfo=new XmlDocument();
					// With no resolver, external entities and DTDs in the returned XML are not
					// fetched.
					XmlInfo.XmlResolver=null;
					XmlInfo.LoadXml(info);
					
					// The first child is the XML declaration and its sibling is the root element.
					// Only that root's first child is read, so only one key is described.
					XmlNode key=XmlInfo.FirstChild;
					key= key.NextSibling;
					
					//SUPONEMOS QUE ENCONTRAMOS UN HASP
					key=key.FirstChild;
					// Two attributes match the id and type requested in the format template.
					if (key.Attributes.Count==2 && key.Name=="hasp")
					{
						HASPDongle dongle=new HASPDongle();
						dongle.Id=double.Parse(key.Attributes["id"].Value);
						dongle.Type=key.Attributes["type"].Value;		

                        if (key.ChildNodes != null && key.ChildNodes.Count > 0)
                        {
                            for (XmlNode thenode = key.FirstChild; thenode != null; thenode = thenode.NextSibling)
                            {
                                switch (thenode.Name)
                                {
                                    case "feature":
                                        HASPFeature feature = new HASPFeature();
                                        // A missing attribute or a value that cannot be parsed
                                        // throws here. The outer catch then makes the whole call
                                        // return null. double.Parse uses the current culture.
                                        feature.Id = double.Parse(thenode.Attributes["id"].Value);

                                        feature.Name = thenode.Attributes["name"].Value;
                                        feature.Locked = bool.Parse(thenode.Attributes["locked"].Value);
                                        feature.Expired = bool.Parse(thenode.Attributes["expired"].Value);

                                        feature.Disabled = bool.Parse(thenode.Attributes["disabled"].Value);
                                        feature.Usable = bool.Parse(thenode.Attributes["usable"].Value);
                                        featureList.Add(feature);
                                        break;
                                    case "product":
                                        // Expects exactly two children, id then name, read by
                                        // position. Any other shape skips the product without
                                        // error.
                                        if (thenode.ChildNodes != null && thenode.ChildNodes.Count == 2)
                                        {
                                            HASProduct product = new HASProduct();
                                            XmlNode nodoProduct = thenode.FirstChild;

                                            product.Id = double.Parse(nodoProduct.InnerText);
                                            nodoProduct = nodoProduct.NextSibling;

                                            product.Name = nodoProduct.InnerText;
                                            productList.Add(product);
                                        }
                                        break;
                                    case "license_manager":
                                        //id time --> attributes
                                        //hostname version host_fingerprint
                                        if (thenode.ChildNodes != null && thenode.ChildNodes.Count == 3)
                                        {
                                            dongle.HASPLicense = new HASPLicense();
                                            dongle.HASPLicense.Id = thenode.Attributes["id"].Value;
                                            dongle.HASPLicense.Time = thenode.Attributes["time"].Value;

                                            XmlNode nodoLicense = thenode.FirstChild;

                                            dongle.HASPLicense.HostName = nodoLicense.InnerText;
                                            nodoLicense = nodoLicense.NextSibling;

                                            dongle.HASPLicense.Version = nodoLicense.InnerText;
                                            nodoLicense = nodoLicense.NextSibling;

                                            dongle.HASPLicense.HostFingerPrint = nodoLicense.InnerText;
                                        }
                                        break;
                                }
                            }

                            // The feature and product arrays stay null, not empty, when the key
                            // reports none.
                            if (featureList.Count > 0)
                                dongle.HASPFeatures = (HASPFeature[])featureList.ToArray(typeof(HASPFeature));

                            if (productList.Count > 0)
                                dongle.HASProducts = (HASProduct[])productList.ToArray(typeof(HASProduct));
                        }
						return dongle;
					}
					return null;
				}
				return null;
			}
			catch (Exception)
			{
				return null;
			}

		}

	}

	/// <summary>
	/// HASP Dongle
	/// </summary>
	public class HASPDongle
	{
		private double id;
		private string type;
		private HASPLicense haspLicense;

		//Lista de HASPFeature
		private HASPFeature[] haspPFeatures;

		//Lista de HASProducts
		private HASProduct[] haspProducts;

		public HASPDongle()
		{

		}

        /// <summary>
        /// ID del Feature
        /// </summary>
        public double Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }

        }

        /// <summary>
        /// TIPO del Feature
        /// </summary>
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Información de la licencia
        /// </summary>
        public HASPLicense HASPLicense
        {
            get
            {
                return haspLicense;
            }
            set
            {
                haspLicense = value;
            }
        }

        public HASProduct[] HASProducts
        {
            get
            {
                return haspProducts;
            }
            set
            {
                haspProducts = value;
            }
        }

        /// <summary>
        /// Featuress
        /// </summary>
        public HASPFeature[] HASPFeatures
        {
            get
            {
                return haspPFeatures;
            }
            set
            {
                haspPFeatures = value;
            }
        }

        /// <summary>
        /// Indica si el producto existe
        /// </summary>
        /// <param name="idProduct">ID del producto</param>
        /// <returns>true o false</returns>
        public bool ExitProduct(double idProduct)
        {
            // Returns true on the first matching id. Null entries and a null array count as no
            // match.
            bool exit = false;
            try
            {
                if ((HASProducts != null && HASProducts.Length > 0))
                {
                    for (int i = 0; i < HASProducts.Length && !exit; i++)
                    {
                        if (HASProducts[i] != null)
                        {
                            if (HASProducts[i].Id == idProduct)
                            {
                                exit = true;
                            }
                        }
                    }
                }

                return exit;
            }
            catch
            {
                return false;
            }
        }



        /// <summary>
		/// Indica si el feature existe
		/// </summary>
		/// <param name="idFeature">ID del feature</param>
		/// <returns>true o false</returns>
		public bool ValidFeature(double idFeature)
		{
			bool exit = false;
			try
			{
				if ((haspPFeatures != null)&&( haspPFeatures.Length>0))
				{
					for(int i = 0;i<haspPFeatures.Length && !exit;i++)
					{
						if (haspPFeatures[i] != null)
						{
							if (haspPFeatures[i].Id == idFeature)
							{
								exit = true;
							}
						}
					}
				}

				return exit;
			}
			catch
			{
				return false;
			}
		}

		public bool ValidFeature(DongleWrapper.FeatureName featureName)
		{
			// The enum value is the HASP feature id, compared against the ids parsed from the
			// key's information.
			double idFeature= (int)featureName;

			return ValidFeature(idFeature);
		}
	}

	/// <summary>
	/// HASP PRODUCT
	/// </summary>
	public class HASProduct
	{
		private double id;
		private string name;

		public HASProduct()
		{
		}

		/// <summary>
		/// ID del producto
		/// </summary>
		public double Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		/// <summary>
		/// NAME del producto
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
	}

	 
	/// <summary>
	/// HASP FEATURE
	/// </summary>
	public class HASPFeature
	{
		private double id;
		private string name;
		private bool locked;
		private bool expired;
		private bool disabled;
		private bool usable;

		public HASPFeature()
		{
		}

		/// <summary>
		/// ID del Feature
		/// </summary>
		public double Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		/// <summary>
		/// NAME del Feature
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		/// <summary>
		/// Indica si está bloqueado el feature
		/// </summary>
		public bool Locked
		{
			get
			{
				return locked;
			}
			set
			{
				locked = value;
			}
		}
		/// <summary>
		/// Indica si el feature ha expirado o está activo
		/// </summary>
		public bool Expired
		{
			get
			{
				return expired;
			}
			set
			{
				expired = value;
			}
		}
		/// <summary>
		/// Indica si el feature está deshabilitado
		/// </summary>
		public bool Disabled
		{
			get
			{
				return disabled;
			}
			set
			{
				disabled = value;
			}
		}
		/// <summary>
		/// El feature puede usarse?
		/// </summary>
		public bool Usable
		{
			get
			{
				return usable;
			}
			set
			{
				usable = value;
			}
		}
	}

	/// <summary>
	/// HASP LICENSE
	/// </summary>
	public class HASPLicense
	{
		private string id;
		private string time;
		private string hostname;
		private string version;
		private string host_fingerprint;

		public HASPLicense()
		{
		}

		/// <summary>
		/// Id de la licencia
		/// </summary>
		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		/// <summary>
		/// Time de la licencia
		/// </summary>
		public string Time
		{
			get
			{
				return time;
			}
			set
			{
				time = value;
			}
		}
		/// <summary>
		/// HostName 
		/// </summary>
		public string HostName
		{
			get
			{
				return hostname;
			}
			set
			{
				hostname = value;
			}
		}
		/// <summary>
		/// Version
		/// </summary>
		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		/// <summary>
		/// HostFingerPrint
		/// </summary>
		public string HostFingerPrint
		{
			get
			{
				return host_fingerprint;
			}
			set
			{
				host_fingerprint = value;
			}
		}
	}
}
