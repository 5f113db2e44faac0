/*
 * First of a chain of license-check steps. It reduces the seed modulo a table value. When that
 * seed falls under a threshold, a hash-derived string length decides whether the step returns
 * early with a formatted message. Otherwise the altered seed goes on to LicenseCheckStep02.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class dobtxa
{
	internal static bool udhkkw(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(220);
		if (seed < (ulong)dobuln.cqlxap(221))
		{
			if (seed % (ulong)dobuln.cqlxap(222) < (ulong)dobuln.cqlxap(19))
			{
				seed ^= (ulong)dobuln.cqlxap(223);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(55)).ToString(dobulm.cqlxam(46557)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46559)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46116), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		// The reduced and possibly XORed seed is forwarded, not the caller's original, so later
		// steps depend on this one's arithmetic.
		return LicenseCheckStep02.Check(seed, key, context, out message);
	}
}
