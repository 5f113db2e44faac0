/*
 * Splits a value into the text and number ExtractNumber returns, with -1 becoming 0. CompareTo
 * compares other against this, so sorting is descending by text, then number.
 */
using System;

namespace IxtaVik
{
	public class FreeNumData : IComparable<FreeNumData>
	{
		public readonly string value;
		public readonly string free;
		public int num;
		public FreeNumData(string value)
		{
			this.value = value;
			this.free = TzUtils.ExtractNumber(value, out int num);
			this.num = num == -1 ? 0 : num;
		}
		public override string ToString()
		{
			return string.Format("{0}{1}", free, num);
		}
		public int CompareTo(FreeNumData other)
		{
			var res = other.free.CompareTo(free);
			if (res != 0) return res;
			return other.num.CompareTo(num);
		}
	}
}
