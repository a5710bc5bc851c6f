/*
 * Holds one chosen product option as a code and its selected value, stored as an item of
 * FrameWork.ProductOptions.
 */
namespace fenvavik.utils.IOF
{
	public class SelectedOption
	{
		private string code;
		private string selection;

		[System.Xml.Serialization.XmlElement("Code")]
		public string Code
		{
			get{return code;}
			set{code = value;}
		}

		[System.Xml.Serialization.XmlElement("Selection")]
		public string Selection
		{
			get{return selection;}
			set{selection = value;}
		}

		public SelectedOption()
		{
		}
	}
}
