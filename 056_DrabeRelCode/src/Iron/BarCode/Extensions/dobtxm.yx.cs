/*
 * Thirteenth link of the license-check chain. Here the remainder for the hash uses table index 3,
 * which also serves as the XOR bound. It either returns with a message or continues to
 * LicenseCheckStep14.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep13
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(277);
		if (seed < (ulong)dobuln.cqlxap(278))
		{
			if (seed % (ulong)dobuln.cqlxap(279) < (ulong)dobuln.cqlxap(3))
			{
				seed ^= (ulong)dobuln.cqlxap(280);
			}
			// Because the same index supplies both the XOR bound and this modulus, both read the
			// same table value.
			int hashCode = (seed % (ulong)dobuln.cqlxap(3)).ToString(dobulm.cqlxam(46866)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46868)).ToArray().Count() < dobuln.cqlxap(4))
			{
				message = string.Format(dobulm.cqlxam(46877), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep14.Check(seed, key, context, out message);
	}
}
