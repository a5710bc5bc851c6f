/*
 * Defines the serialized IOF root type, setting its version to 3.0.0.0.
 */
using System.Xml.Serialization;

namespace fenvavik.utils.IOF3 {
	using fenvavik.utils.IOF;

	[XmlRoot("IOF", Namespace="", IsNullable=false)]
	public class IOF3 : IOFBase	{
		public IOF3() {
			IOFVersion = "3.0.0.0";
		}
	}
}
