/*
 * Reduces the seed, optionally XORs it and runs the length test, then forwards to upnpox.wocper.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpow
	{
		internal static bool fapplg(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(3324);
			seed = reduced;
			// A reduced seed at or above this bound goes on to the next stage unchanged apart from
			// the reduction.
			if ((decimal)seed < new decimal(upnrho.qvqupb(41)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(2741);
				long limit = upnrho.qvqupb(2499);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3325);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3326);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 60195)), upnrhr.qvqupl("", 61787)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpox.wocper(seed, key);
		}
	}
}
