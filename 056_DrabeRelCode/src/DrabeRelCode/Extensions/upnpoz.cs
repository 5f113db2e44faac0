/*
 * Performs the same reduction, XOR and length test with its own lookups. If it does not return
 * early, it hands the seed and key to upnppa.qtbfkg, which ends the run of checks in this
 * document.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpoz
	{
		internal static bool aoqprn(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(3335);
			seed = reduced;
			if ((decimal)seed < new decimal(upnrho.qvqupb(76)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(155);
				long limit = upnrho.qvqupb(3336);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3337);
				}
				// check is always less than its divisor, which caps how many digits the formatted
				// value can have.
				ulong check = seed % (ulong)upnrho.qvqupb(3338);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 60290)), upnrhr.qvqupl("", 59673)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnppa.qtbfkg(seed, key);
		}
	}
}
