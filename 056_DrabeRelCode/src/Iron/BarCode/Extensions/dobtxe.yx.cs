/*
 * Fifth link of the license-check chain. It takes the seed left by step four and applies its own
 * modulus, threshold and XOR constant. It returns early or continues to LicenseCheckStep06.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep05
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(238);
		if (seed < (ulong)dobuln.cqlxap(239))
		{
			if (seed % (ulong)dobuln.cqlxap(240) < (ulong)dobuln.cqlxap(2))
			{
				seed ^= (ulong)dobuln.cqlxap(241);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(242)).ToString(dobulm.cqlxam(46147)).GetHashCode();
			// The early return happens only when the hash text plus a fixed suffix has fewer
			// characters than dobuln.cqlxap(4).
			if ((hashCode.ToString() + dobulm.cqlxam(46149)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46154), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep06.Check(seed, key, context, out message);
	}
}
