/*
 * Second link of the license-check chain. It re-reduces the seed handed over by dobtxa.udhkkw. It
 * may finish early with a message and a result from dobuln.cqlxap(1). Otherwise it delegates to
 * LicenseCheckStep03.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep02
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(224);
		if (seed < (ulong)dobuln.cqlxap(225))
		{
			// The XOR only applies when the seed's remainder is below the second bound, so the
			// seed passed on differs by branch.
			if (seed % (ulong)dobuln.cqlxap(226) < (ulong)dobuln.cqlxap(3))
			{
				seed ^= (ulong)dobuln.cqlxap(227);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(228)).ToString(dobulm.cqlxam(46135)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46137)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46142), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep03.Check(seed, key, context, out message);
	}
}
