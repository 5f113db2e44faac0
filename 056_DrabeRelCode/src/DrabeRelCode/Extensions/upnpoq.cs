/*
 * Reduces and tests the seed in the same pattern and forwards whatever does not return early to
 * upnpor.cvllut.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpoq
	{
		internal static bool telacn(ulong seed, string key)
		{
			// A zero divisor would throw DivideByZeroException here; when reached from
			// upnpol.fbcdeg, that exception returns to its catch block.
			ulong reduced = seed % (ulong)upnrho.qvqupb(3303);
			seed = reduced;
			if ((decimal)seed < new decimal(upnrho.qvqupb(232)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(2659);
				long limit = upnrho.qvqupb(187);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3304);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3305);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 57692)), upnrhr.qvqupl("", 58823)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpor.cvllut(seed, key);
		}
	}
}
