/*
 * Seventeenth link of the license-check chain. Its hash remainder uses table index 47. It returns
 * early with a message or passes the reduced, maybe-XORed seed to LicenseCheckStep18.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep17
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(295);
		if (seed < (ulong)dobuln.cqlxap(296))
		{
			if (seed % (ulong)dobuln.cqlxap(297) < (ulong)dobuln.cqlxap(45))
			{
				seed ^= (ulong)dobuln.cqlxap(298);
			}
			// Only the remainder's formatted text feeds the hash, so different seeds with the same
			// remainder behave alike.
			int hashCode = (seed % (ulong)dobuln.cqlxap(47)).ToString(dobulm.cqlxam(47035)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(47037)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46978), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep18.Check(seed, key, context, out message);
	}
}
