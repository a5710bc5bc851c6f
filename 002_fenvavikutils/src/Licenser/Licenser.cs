/*
 * Stores six license fields in a binary file and reads them back, passing each string through a
 * position-dependent character shift. generateLicenseFile writes name, version, license, client,
 * tel and email in that order as length-prefixed strings after encode. readLicenseFile reads them
 * back in the same order and applies decode. LicenseEntity holds the six values, and
 * LicenserLocalization holds the default English texts the license form shows.
 */
using System;
using System.IO;
using System.Runtime.Remoting;
using System.Text;
using System.Resources;

namespace fenvavik.utils.Licenser
{
	public class Licenser
	{

		/// <summary>
		/// Each field goes through encode and then BinaryWriter's length-prefixed string format. A
		/// null field throws in encode, an empty one is written as an empty string, and an existing
		/// file is overwritten.
		/// </summary>
		public static void generateLicenseFile(LicenseEntity entity,string filename)
		{
		BinaryWriter writer = new BinaryWriter(new System.IO.FileStream(filename, System.IO.FileMode.Create));
		writer.Write(encode(entity.name));
		writer.Write(encode(entity.version));
		writer.Write(encode(entity.license));
		writer.Write(encode(entity.client));
		writer.Write(encode(entity.tel));
		writer.Write(encode(entity.email));
		writer.Close();
		}

		/// <summary>
		/// The field order must match generateLicenseFile exactly, since the strings carry no tags.
		/// A file holding fewer than six strings makes ReadString throw.
		/// </summary>
		public static LicenseEntity readLicenseFile(string filename)
		{
		BinaryReader reader = new BinaryReader(new System.IO.FileStream(filename, System.IO.FileMode.Open,System.IO.FileAccess.Read),Encoding.UTF8);
		LicenseEntity entity = new LicenseEntity();
		entity.name = decode(reader.ReadString());
		entity.version = decode(reader.ReadString());
		entity.license = decode(reader.ReadString());
		entity.client = decode(reader.ReadString());
		entity.tel = decode(reader.ReadString());
		entity.email = decode(reader.ReadString());
		reader.Close();
		return entity;
		}

		private static string encode(string str2encode)
		{
		if(str2encode.Length==0)
		{
		return str2encode;
		}
		char[] keynumber = str2encode.ToCharArray();
		string encodestr = "";
		// The offset (n*18)%32 runs 0, 18, 4, 22, 8, 26, 12, 30, then 16, 2, 20 and so on,
		// repeating every 16 positions; decode adds the same offset at the same position to undo
		// it.
		for(int n=0;n!=keynumber.Length;n++)
		{
		encodestr += (char)(keynumber[n].GetHashCode() -((n*18)%32));
		}
		return encodestr;
		}

		private static string decode(string str2decode)
		{
		char[] keynumber = str2decode.ToCharArray();
		string decodestr = "";
		// There is no empty-string check here, but an empty input skips the loop and returns an
		// empty string.
		for(int n=0;n!=keynumber.Length;n++)
		{
		decodestr += (char)(keynumber[n].GetHashCode() +((n*18)%32));
		}
		return decodestr;
		}
	}

	[Serializable]
	public class LicenseEntity
	{
		private string p_name;
		private string p_version;
		private string p_license;
		private string p_client;
		private string p_tel;
		private string p_email;


		public string name
		{
		get{ return p_name;}
		set { p_name = value;}
		}
		public string version
		{
		get{ return p_version;}
		set { p_version = value;}
		}
		public string license
		{
		get{ return p_license;}
		set { p_license = value;}
		}
		public string client
		{
		get{ return p_client;}
		set { p_client = value;}
		}
		public string tel
		{
		get{ return p_tel;}
		set { p_tel = value;}
		}
		public string email
		{
		get{ return p_email;}
		set { p_email = value;}
		}

		public override string ToString()
		{
		return String.Format("Name={0}, Version={1}, License={2}, Client={3}, Tel={4}, Email={5}",
		name, version, license, client, tel, email);
		}
		
	}

    public class LicenserLocalization
	{
		public string   LocaleLicenseTitle      = "FENVAVIK SOFTWARE LICENSE";
		public string   LocaleEnterpriseName    = "Name (*)";
		public string   LocaleTelephoneNumber   = "Phone";
		public string   LocaleEmail             = "Email";
        public string   LocaleText              = "Enter the license number provided with the software.";
	    public string   LocaleText2             = "If you dont find it please contact Fenvavik.";
	    public string   LocaleUrl               = "http://www.fenvavik.example";
		public string   LocaleRequiredFields    = "(*) Required fields";
		public string   LocaleValidate          = "Validate";
        public string   LocaleError             = "Error, incorrect license";
        public string   LocaleError2            = "You must enter your company name";


	}

}
