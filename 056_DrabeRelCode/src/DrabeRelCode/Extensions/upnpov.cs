/*
 * Reduces and tests the seed in the shared pattern and forwards to upnpow.fapplg when no early
 * return occurs.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpov
	{
		internal static bool kojnbz(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(3320);
			seed = reduced;
			if ((decimal)seed < new decimal(upnrho.qvqupb(235)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(254);
				long limit = upnrho.qvqupb(3321);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3322);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3323);
				// Reaching the threshold does not mean false: the method falls through and the
				// next stage decides.
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 63555)), upnrhr.qvqupl("", 60589)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpow.fapplg(seed, key);
		}
	}
}
