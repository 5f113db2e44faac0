/*
 * Holds an immutable record of five strings, a date and a flag, all set once by the internal
 * constructor and exposed through read-only properties. Empty is one shared instance with null
 * strings, DateTime.MinValue and false, built in the static constructor.
 */
using System;

namespace Iron.BarCode.Extensions
{
	internal class InfoRecord
	{
		private readonly string fifth;

		private readonly string first;

		private readonly string second;

		private readonly DateTime date;

		private readonly string fourth;

		private readonly string third;

		private readonly bool flag;

		/// <summary>
		/// The fifth string comes before the date in the parameter list, so positional callers must
		/// keep that order.
		/// </summary>
		internal InfoRecord(string first, string second, string third, string fourth, string fifth, DateTime date, bool flag)
		{
			this.first = first;
			this.second = second;
			this.third = third;
			this.fourth = fourth;
			this.date = date;
			this.fifth = fifth;
			this.flag = flag;
		}

		internal static InfoRecord Empty
		{
			get
			{
				return emptyRecord;
			}
		}

		internal static readonly InfoRecord emptyRecord;

		static InfoRecord()
		{
			emptyRecord = new InfoRecord(null, null, null, null, null, DateTime.MinValue, false);
		}

		public override string ToString()
		{
			// Formats label and value pairs for Flag, First through Fourth, and Date; Fifth is not
			// part of the text.
			return string.Format(aieuwh.lnhjeq(61572), aieuwh.lnhjeq(61639), Flag, aieuwh.lnhjeq(61633), First, aieuwh.lnhjeq(61747), Second, aieuwh.lnhjeq(61732), Third, aieuwh.lnhjeq(61718), Fourth, aieuwh.lnhjeq(61702), Date);
		}

		public string Fifth
		{
			get
			{
				return fifth;
			}
		}

		public string First
		{
			get
			{
				return first;
			}
		}

		public string Second
		{
			get
			{
				return second;
			}
		}

		public DateTime Date
		{
			get
			{
				return date;
			}
		}

		public string Fourth
		{
			get
			{
				return fourth;
			}
		}

		public string Third
		{
			get
			{
				return third;
			}
		}

		public bool Flag
		{
			get
			{
				return flag;
			}
		}
	}
}
