/*
 * Applies the same kind of test as the stage before, with its own modulus, bound, inner divisor,
 * limit, mask and format, then forwards to upnpoo.xssdru. The seed passed on is the reduced value,
 * XORed with the mask only when the inner remainder test passes.
 */
using System;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class upnpon
	{
		internal static bool aiyith(ulong seed, string key)
		{
			ulong reduced = seed % (ulong)upnrho.qvqupb(1473);
			seed = reduced;
			if ((decimal)seed < new decimal(upnrho.qvqupb(38)))
			{
				ulong remainder = seed % (ulong)upnrho.qvqupb(11);
				long limit = upnrho.qvqupb(3294);
				if (remainder < (ulong)limit)
				{
					seed ^= (ulong)upnrho.qvqupb(3295);
				}
				ulong check = seed % (ulong)upnrho.qvqupb(3296);
				if (Enumerable.Count(Enumerable.ToArray(string.Concat(check.ToString(upnrhr.qvqupl("", 61468)), upnrhr.qvqupl("", 62024)))) < upnrho.qvqupb(20))
				{
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnpoo.xssdru(seed, key);
		}
	}
}
