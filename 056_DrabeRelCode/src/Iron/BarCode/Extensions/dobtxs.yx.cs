/*
 * Last of the numbered license-check steps. After its own reduce, maybe-XOR and hash-length test,
 * it hands the seed, key and context to LicenseCheckFinal instead of another numbered step.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep19
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(304);
		// Whatever seed survives every numbered step is what LicenseCheckFinal receives and
		// offsets by the clock.
		if (seed < (ulong)dobuln.cqlxap(305))
		{
			if (seed % (ulong)dobuln.cqlxap(306) < (ulong)dobuln.cqlxap(33))
			{
				seed ^= (ulong)dobuln.cqlxap(307);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(308)).ToString(dobulm.cqlxam(47084)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(47086)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(47095), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckFinal.Check(seed, key, context, out message);
	}
}
