/*
 * Reduces and tests the seed, possibly XORs it, then returns early or forwards to upnpot.smcbfe.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpos
	{
		internal static bool utftnm(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(3310);
			seed = reduced;
			if ((decimal)seed < new decimal(upnrho.qvqupb(136)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(2823);
				long limit = upnrho.qvqupb(1567);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3311);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3312);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 61600)), upnrhr.qvqupl("", 58787)))) < upnrho.qvqupb(20))
				{
					// The early result is whether qvqupb(3) is nonzero, the same looked-up flag
					// each stage here returns when it stops the chain.
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpot.smcbfe(seed, key);
		}
	}
}
