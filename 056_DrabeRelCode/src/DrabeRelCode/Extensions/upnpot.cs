/*
 * Applies the stage's reduction, bound and length test to the seed and forwards anything that
 * passes through to upnpou.iddktm.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpot
	{
		internal static bool smcbfe(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(3313);
			seed = reduced;
			if ((decimal)seed < new decimal(upnrho.qvqupb(171)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(3314);
				long limit = upnrho.qvqupb(82);
				if (remainder < (ulong)limit)
				{
					// The XOR alters only the value tested below and passed on; the bound above
					// was checked on the seed before the XOR.
					seed ^= (ulong)upnrho.qvqupb(3315);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3316);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 59344)), upnrhr.qvqupl("", 60579)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpou.iddktm(seed, key);
		}
	}
}
