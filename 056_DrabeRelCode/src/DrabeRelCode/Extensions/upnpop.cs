/*
 * Another seed check with its own lookups; a short formatted remainder ends the chain early, and
 * anything else reaches upnpoq.telacn.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpop
	{
		internal static bool yixlgn(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(3300);
			seed = reduced;
			if ((decimal)seed < new decimal(upnrho.qvqupb(178)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(2338);
				long limit = upnrho.qvqupb(2916);
				// Cast to ulong, a negative limit becomes a very large value, so the XOR would
				// then apply to every remainder.
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3301);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3302);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 58843)), upnrhr.qvqupl("", 58119)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpoq.telacn(seed, key);
		}
	}
}
