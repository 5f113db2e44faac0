/*
 * Seventh link of the license-check chain. It XORs with the same table entry, index 241, that
 * LicenseCheckStep05 uses. Like its neighbours it may return early with a message, and otherwise
 * it calls LicenseCheckStep08.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep07
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		// Reducing first bounds the seed below this step's modulus before the threshold
		// comparison.
		seed %= (ulong)dobuln.cqlxap(248);
		if (seed < (ulong)dobuln.cqlxap(249))
		{
			if (seed % (ulong)dobuln.cqlxap(250) < (ulong)dobuln.cqlxap(45))
			{
				seed ^= (ulong)dobuln.cqlxap(241);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(251)).ToString(dobulm.cqlxam(46263)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46265)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46209), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep08.Check(seed, key, context, out message);
	}
}
