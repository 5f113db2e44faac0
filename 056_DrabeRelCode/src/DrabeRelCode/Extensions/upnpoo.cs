/*
 * Reduces the seed, tests it against a looked-up bound and either returns early or forwards to
 * upnpop.yixlgn.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpoo
	{
		internal static bool xssdru(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(3297);
			seed = reduced;
			// Converting to decimal lets the unsigned seed be compared with the signed bound; a
			// bound of zero or less means this block never runs and the reduced seed goes straight
			// on.
			if ((decimal)seed < new decimal(upnrho.qvqupb(1655)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(105);
				long limit = upnrho.qvqupb(255);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3298);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3299);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 59300)), upnrhr.qvqupl("", 61767)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpop.yixlgn(seed, key);
		}
	}
}
