/*
 * Sixth license-check step. It repeats the reduce, maybe-XOR and hash-length test with its own
 * table indices. Seeds that reach this step already carry the reductions made by steps one through
 * five. It then hands off to LicenseCheckStep07.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep06
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(243);
		if (seed < (ulong)dobuln.cqlxap(244))
		{
			// Both this bound and the threshold above come from dobuln.cqlxap, so changing either
			// index changes which seeds take the XOR.
			if (seed % (ulong)dobuln.cqlxap(245) < (ulong)dobuln.cqlxap(69))
			{
				seed ^= (ulong)dobuln.cqlxap(246);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(247)).ToString(dobulm.cqlxam(46173)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46175)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46244), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep07.Check(seed, key, context, out message);
	}
}
