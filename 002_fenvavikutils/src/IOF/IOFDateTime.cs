/*
 * Stores a date and time as separate numeric fields, so that each field becomes its own XML
 * element. Values come from the local clock, from explicit numbers, or from a "dd/MM/yyyy
 * HH:mm:ss" string. Setters ignore values that are out of range, and ToString turns the fields
 * back into text through System.DateTime.
 */
using System;
using System.Xml.Serialization;

namespace fenvavik.utils.IOF
{
	[XmlRootAttribute("DateTime", Namespace="",IsNullable=false)]
	public class IOFDateTime
	{
		private int  year;
		private uint month;
		private uint day;
		private uint hour;
		private uint minute;
		private uint second;

		public IOFDateTime()
		{		
			System.DateTime now = System.DateTime.Now;
			year   = now.Year;
			month  = (uint) now.Month;
			day    = (uint) now.Day;
			hour   = (uint) now.Hour;
			minute = (uint) now.Minute;
			second = (uint) now.Second;
		}

		/// <summary>
		/// Expects "dd/MM/yyyy HH:mm:ss", the same format ToString writes; any other shape throws.
		/// </summary>
		public IOFDateTime(string datetime)
		{
			if(datetime==null)
				throw new System.ArgumentNullException("string");
			// Splitting on '/', ':' and ' ' must give exactly six parts. For example, "05/03/2021
			// 14:07:09" becomes 05, 03, 2021, 14, 07 and 09.
			if(datetime.Split('/',':',' ').Length != 6)
				throw new System.FormatException(datetime);
			FromString(datetime);
		}

		public IOFDateTime(uint d, uint mt, int y, uint h, uint m, uint s)
		{
			year   = y;
			month  = mt;
			day    = d;
			hour   = h;
			minute = m;
			second = s;
		}

		[XmlElementAttribute("Year")]
		public int Year
		{
			get {return year;}
			set {year = value;}
		}
		[XmlElementAttribute("Month")]
		public uint Month
		{
			get{return month;}
			// Month and Day accept 0, and Day accepts 31 in every month. Such values are stored,
			// but the DateTime built in ToString then throws ArgumentOutOfRangeException.
			set
			{
				if(value<13)
					month = value;
			}
		}
		[XmlElementAttribute("Day")]
		public uint Day
		{
			get{return day;}
			set
			{
				if(value<32)
					day = value;
			}
		}

		[XmlElementAttribute("Hour")]
		public uint Hour
		{
			get{return hour;}
			set
			{
				if(value<24)
					hour = value;
			}
		}

		[XmlElementAttribute("Minute")]
		public uint Minute
		{
			get{return minute;}
			set
			{
				if(value<60)
					minute = value;
			}
		}

		[XmlElementAttribute("Second")]
		public uint Second
		{
			get{return second;}
			set
			{
				if(value<60)
					second = value;
			}
		}

		public override string ToString()
		{
			System.DateTime dt = new System.DateTime(this.year,(int) this.month, (int)this.day, (int)this.hour , (int) this.minute,(int)this.second);
		    return dt.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
		}

		public string ToString(string format)
		{
			System.DateTime dt = new System.DateTime(this.year,(int) this.month, (int)this.day, (int)this.hour , (int) this.minute,(int)this.second);
			// Unlike ToString(), this overload formats with the current culture.
			return dt.ToString(format);
		}

		public void FromString(string dateTime)
		{
			if(dateTime == null)
				throw new System.ArgumentNullException("string");
			// A string that does not split into six parts is silently ignored. Fields are set
			// through the property setters, so a part that is out of range, such as month 13 or a
			// negative number cast to uint, leaves that field unchanged.
			String[] s = dateTime.Split('/',':',' ');
					
			if(s!= null && s.Length ==6)
			{
				Day		= (uint) int.Parse(s[0]);
				Month	= (uint) int.Parse(s[1]);
				Year	= int.Parse(s[2]);
				Hour	= (uint) int.Parse(s[3]);
				Minute	= (uint) int.Parse(s[4]);
				Second	= (uint) int.Parse(s[5]);
			}
		}
	}
}
