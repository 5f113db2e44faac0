/*
 * First link in a chain of seed checks. It reduces the seed by a looked-up modulus and, under a
 * bound, may XOR it and return a looked-up flag if a formatted remainder is short. Otherwise it
 * passes the seed to upnpon.aiyith.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpom
	{
		internal static bool iohxim(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(3290);
			seed = reduced;
			if ((decimal)seed < new decimal(upnrho.qvqupb(202)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(3291);
				long limit = upnrho.qvqupb(2510);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3292);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3293);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 58215)), upnrhr.qvqupl("", 61579)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpon.aiyith(seed, key);
		}
	}
}
