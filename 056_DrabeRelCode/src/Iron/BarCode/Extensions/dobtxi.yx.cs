/*
 * Ninth link of the license-check chain, shaped like the steps before it. A seed at or above this
 * step's threshold skips all inner tests and goes straight to LicenseCheckStep10.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep09
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(257);
		// The outer guard means only small remainders ever reach the hash test or the XOR.
		if (seed < (ulong)dobuln.cqlxap(258))
		{
			if (seed % (ulong)dobuln.cqlxap(259) < (ulong)dobuln.cqlxap(3))
			{
				seed ^= (ulong)dobuln.cqlxap(260);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(261)).ToString(dobulm.cqlxam(46314)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46316)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46325), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep10.Check(seed, key, context, out message);
	}
}
