/*
 * Uses the same inner divisor lookup as upnpos.utftnm but pairs it with its own limit, mask and
 * format. It then forwards to upnpov.kojnbz.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpou
	{
		internal static bool iddktm(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(3317);
			seed = reduced;
			// Seeds at or above this bound skip both the XOR and the length test.
			if ((decimal)seed < new decimal(upnrho.qvqupb(1566)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(2823);
				long limit = upnrho.qvqupb(75);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3318);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3319);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 60280)), upnrhr.qvqupl("", 58871)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpov.kojnbz(seed, key);
		}
	}
}
