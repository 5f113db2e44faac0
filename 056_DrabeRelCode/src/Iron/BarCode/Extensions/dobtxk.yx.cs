/*
 * Eleventh link of the license-check chain. It reduces and possibly XORs the seed, measures the
 * hash string, and either stops with a message or calls LicenseCheckStep12 with the modified seed.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep11
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(267);
		if (seed < (ulong)dobuln.cqlxap(268))
		{
			if (seed % (ulong)dobuln.cqlxap(269) < (ulong)dobuln.cqlxap(55))
			{
				seed ^= (ulong)dobuln.cqlxap(270);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(271)).ToString(dobulm.cqlxam(46302)).GetHashCode();
			// This step's suffix string comes from a different index than its format string on the
			// line above, unlike most steps, where the two are adjacent.
			if ((hashCode.ToString() + dobulm.cqlxam(46880)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46889), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep12.Check(seed, key, context, out message);
	}
}
