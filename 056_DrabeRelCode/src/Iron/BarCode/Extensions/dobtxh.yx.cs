/*
 * Eighth license-check step. It reduces and conditionally XORs the seed, then either ends the
 * chain with a formatted message or forwards the result to LicenseCheckStep09. The seed is passed
 * by value, so callers never see these changes.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep08
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(252);
		if (seed < (ulong)dobuln.cqlxap(253))
		{
			if (seed % (ulong)dobuln.cqlxap(254) < (ulong)dobuln.cqlxap(55))
			{
				seed ^= (ulong)dobuln.cqlxap(255);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(256)).ToString(dobulm.cqlxam(46224)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46226)).ToArray().Count() < dobuln.cqlxap(4))
			{
				// The message is formatted from the seed after any XOR, not from the value
				// received.
				message = string.Format(dobulm.cqlxam(46235), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep09.Check(seed, key, context, out message);
	}
}
