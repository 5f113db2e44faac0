/*
 * Third link of the license-check chain, with the same shape as the other steps but different
 * table indices. Its early exit builds a message from the current seed. Otherwise the modified
 * seed flows to LicenseCheckStep04.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckStep03
{
	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		seed %= (ulong)dobuln.cqlxap(229);
		if (seed < (ulong)dobuln.cqlxap(230))
		{
			if (seed % (ulong)dobuln.cqlxap(231) < (ulong)dobuln.cqlxap(45))
			{
				seed ^= (ulong)dobuln.cqlxap(232);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(53)).ToString(dobulm.cqlxam(46094)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46096)).ToArray().Count() < dobuln.cqlxap(4))
			{
				// On this path message is assigned here. On the other path the next step's out
				// parameter assigns it.
				message = string.Format(dobulm.cqlxam(46105), seed);
				message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
				return dobuln.cqlxap(1) != 0;
			}
		}
		return LicenseCheckStep04.Check(seed, key, context, out message);
	}
}
