/*
 * Checks the seed with this stage's moduli, mask and format, returning early on a short formatted
 * remainder and otherwise calling upnpos.utftnm.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpor
	{
		internal static bool cvllut(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(3306);
			seed = reduced;
			if ((decimal)seed < new decimal(upnrho.qvqupb(92)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(3307);
				long limit = upnrho.qvqupb(209);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3308);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3309);
				// For example, a check of 4821 printed as plain digits with a two-character suffix
				// counts 6 and is compared with the qvqupb(20) threshold.
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 60913)), upnrhr.qvqupl("", 61049)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpos.utftnm(seed, key);
		}
	}
}
