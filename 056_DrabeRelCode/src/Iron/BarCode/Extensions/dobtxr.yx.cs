/*
 * Eighteenth license-check step. It applies its own modulus, threshold and XOR constant, then
 * either ends the chain with a message or forwards the result to LicenseCheckStep19.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep18
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(299);
		if (seed < (ulong)dobuln.cqlxap(300))
		{
			if (seed % (ulong)dobuln.cqlxap(301) < (ulong)dobuln.cqlxap(67))
			{
				seed ^= (ulong)dobuln.cqlxap(302);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(303)).ToString(dobulm.cqlxam(46997)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46999)).ToArray().Count() < dobuln.cqlxap(4))
			{
				// String.Format places the current seed into the format string taken from the
				// table.
				message = string.Format(dobulm.cqlxam(47005), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep19.Check(seed, key, context, out message);
	}
}
