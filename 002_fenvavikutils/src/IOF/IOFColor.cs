/*
 * Stores an RGBA colour with a text description for XML. Int32 converts to and from a packed ARGB
 * integer through System.Drawing.Color and is left out of the XML.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace fenvavik.utils.IOF
{
	[XmlRoot("Color",Namespace="", IsNullable=false)]
	public class IOFColor
	{

		private byte red;
		private byte green;
		private byte blue;
		private byte alpha;
		private string colorDescription = null;

		/// <summary>
		/// The default colour is opaque white with the description "White"; the other constructors
		/// leave the description empty.
		/// </summary>
		public IOFColor()
		{
			red   = 255;
			blue  = 255;
			green = 255;
			alpha = 255;
			colorDescription = "White";
		}

		public IOFColor(int color)
		{
			Int32 = color;
			colorDescription = "";
		}

		public IOFColor(byte r, byte g, byte b, byte a)
		{
			red = r;
			green = g;
			blue = b;
			alpha = a;
			colorDescription = "";
		}

		[XmlElement("Red")]
		public byte Red
		{
			get{return red;}
			set{red = value;}
		}

		[XmlElement("Green")]
		public byte Green
		{
			get{return green;}
			set{green = value;}
		}

		[XmlElement("Blue")]
		public byte Blue
		{
			get{return blue;}
			set{blue = value;}
		}

		[XmlElement("Alpha")]
		public byte Alpha
		{
			get{return alpha;}
			set{alpha = value;}
		}

		[XmlElement("ColorDescription")]
		public string ColorDescription
		{
			get{return colorDescription;}
			set{if(value != null){colorDescription = value;}}
		}

		//Skip in XML serialization
        
		[XmlIgnore]
		public int Int32 {
			// Packs the channels as AARRGGBB. For example, opaque white gives 0xFFFFFFFF, which is
			// -1 as an int. Any alpha of 128 or more gives a negative value.
			get{return  Color.FromArgb((int)alpha, (int)red, (int)green, (int)blue).ToArgb();}
			set
			{
				Color C = Color.FromArgb(value);
				alpha	= C.A;
				red		= C.R;
				green	= C.G;
				blue	= C.B;
			}
		}

	}
}
