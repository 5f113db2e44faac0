/*
 * Sixteenth license-check step, following the shared reduce, maybe-XOR and hash-length pattern.
 * The out message is assigned either here or by LicenseCheckStep17, which receives the modified
 * seed.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep16
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(290);
		// Seeds at or above this threshold pass through unchanged apart from the modulus
		// reduction.
		if (seed < (ulong)dobuln.cqlxap(291))
		{
			if (seed % (ulong)dobuln.cqlxap(292) < (ulong)dobuln.cqlxap(55))
			{
				seed ^= (ulong)dobuln.cqlxap(293);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(294)).ToString(dobulm.cqlxam(47009)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(47011)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(47016), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep17.Check(seed, key, context, out message);
	}
}
