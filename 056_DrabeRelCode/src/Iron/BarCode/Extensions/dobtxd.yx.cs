/*
 * Fourth license-check step. It narrows the inherited seed with its own modulus, may XOR it, and
 * tests a hash-derived length. It either returns a formatted message or forwards the seed to
 * LicenseCheckStep05.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep04
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(233);
		if (seed < (ulong)dobuln.cqlxap(234))
		{
			if (seed % (ulong)dobuln.cqlxap(235) < (ulong)dobuln.cqlxap(19))
			{
				seed ^= (ulong)dobuln.cqlxap(236);
			}
			// The hash is taken from the formatted remainder, so only seeds below the outer
			// threshold reach this test.
			int hashCode = (seed % (ulong)dobuln.cqlxap(237)).ToString(dobulm.cqlxam(46185)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46187)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46195), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep05.Check(seed, key, context, out message);
	}
}
