/*
 * Twelfth license-check step. It narrows the inherited seed again, can end the chain early with a
 * seed-based message, and otherwise passes control and the altered seed to LicenseCheckStep13.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep12
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(272);
		if (seed < (ulong)dobuln.cqlxap(273))
		{
			// Whether the XOR runs depends on a remainder computed from the already reduced seed.
			if (seed % (ulong)dobuln.cqlxap(274) < (ulong)dobuln.cqlxap(55))
			{
				seed ^= (ulong)dobuln.cqlxap(275);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(276)).ToString(dobulm.cqlxam(46904)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46906)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46851), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep13.Check(seed, key, context, out message);
	}
}
