/*
 * Runs this stage's seed test and forwards remaining cases to upnpoy.umqled.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpox
	{
		internal static bool wocper(ulong seed, string key)
		{
			// Reduction happens before any test, so seeds that differ by a multiple of this
			// modulus take the same path from here on.
			ulong reduced = seed % (ulong)upnrho.qvqupb(3327);
			seed = reduced;
			if ((decimal)seed < new decimal(upnrho.qvqupb(107)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(3328);
				long limit = upnrho.qvqupb(153);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3329);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3330);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 59416)), upnrhr.qvqupl("", 59471)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpoy.umqled(seed, key);
		}
	}
}
