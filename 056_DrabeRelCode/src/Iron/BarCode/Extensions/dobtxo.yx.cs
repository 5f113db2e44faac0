/*
 * Fifteenth link of the license-check chain. Its inner remainder uses table index 72 rather than a
 * step-specific entry. It either stops with a formatted message or hands the seed to
 * LicenseCheckStep16.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep15
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(286);
		if (seed < (ulong)dobuln.cqlxap(287))
		{
			if (seed % (ulong)dobuln.cqlxap(72) < (ulong)dobuln.cqlxap(3))
			{
				seed ^= (ulong)dobuln.cqlxap(288);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(289)).ToString(dobulm.cqlxam(46919)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46921)).ToArray().Count() < dobuln.cqlxap(4))
			{
				// The message text depends on the seed after this step's arithmetic.
				message = string.Format(dobulm.cqlxam(46926), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep16.Check(seed, key, context, out message);
	}
}
