/*
 * Applies the stage's reduction, bound, mask and length test, then forwards to upnpoz.aoqprn.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpoy
	{
		internal static bool umqled(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(3331);
			seed = reduced;
			if ((decimal)seed < new decimal(upnrho.qvqupb(141)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(3332);
				long limit = upnrho.qvqupb(181);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3333);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3334);
				// The format string comes from upnrhr.qvqupl, so the number of characters, and
				// with it the outcome, depends on that lookup as well as on check.
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 57718)), upnrhr.qvqupl("", 58122)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpoz.aoqprn(seed, key);
		}
	}
}
