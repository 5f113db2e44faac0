/*
 * Tenth license-check step. It applies its own modulus, threshold and XOR value to the inherited
 * seed. It returns a formatted message on its early path and otherwise continues to
 * LicenseCheckStep11.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep10
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(262);
		if (seed < (ulong)dobuln.cqlxap(263))
		{
			if (seed % (ulong)dobuln.cqlxap(264) < (ulong)dobuln.cqlxap(19))
			{
				seed ^= (ulong)dobuln.cqlxap(265);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(266)).ToString(dobulm.cqlxam(46276)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46278)).ToArray().Count() < dobuln.cqlxap(4))
			{
				// The early result is computed from dobuln.cqlxap(1) at run time rather than being
				// a literal.
				message = string.Format(dobulm.cqlxam(46287), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep11.Check(seed, key, context, out message);
	}
}
