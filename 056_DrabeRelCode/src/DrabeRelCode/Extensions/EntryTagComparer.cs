/*
 * Orders upnmxj objects for non-generic sorting: by Tag ascending, then by gkqlmr, compared as
 * short, descending.
 */
using System.Collections;

namespace DrabeRelCode.Extensions
{
	internal sealed class EntryTagComparer : IComparer
	{
		int IComparer.Compare(object x, object y)
		{
			upnmxj first = x as upnmxj;
			upnmxj second = y as upnmxj;
			if (first.Tag != second.Tag)
			{
				return (int)first.Tag - (int)second.Tag;
			}
			if ((short)first.gkqlmr != (short)second.gkqlmr)
			{
				// The operands are reversed, so larger values sort first.
				return (short)second.gkqlmr - (short)first.gkqlmr;
			}
			return upnrho.qvqupb(3);
		}
	}
}
