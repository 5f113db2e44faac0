/*
 * Fourteenth license-check step. It applies another reduce, maybe-XOR and hash-length test to the
 * seed. It returns early with a message or forwards the seed to LicenseCheckStep15.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep14
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(281);
		if (seed < (ulong)dobuln.cqlxap(282))
		{
			if (seed % (ulong)dobuln.cqlxap(283) < (ulong)dobuln.cqlxap(55))
			{
				// A seed is XORed here only after it has passed this step's threshold and the
				// remainder test above.
				seed ^= (ulong)dobuln.cqlxap(284);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(285)).ToString(dobulm.cqlxam(46956)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46958)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46967), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep15.Check(seed, key, context, out message);
	}
}
