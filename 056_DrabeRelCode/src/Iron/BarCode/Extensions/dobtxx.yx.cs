/*
 * Third notice step. It takes the seed NoticeStep02 left, applies its modulus and conditional XOR,
 * and ends the chain on a short hash string or continues to NoticeStep04.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class NoticeStep03
{
	internal static void Run(ulong seed, string key, dobtvg context)
	{
		seed %= (ulong)dobuln.cqlxap(319);
		if (seed < (ulong)dobuln.cqlxap(320))
		{
			// Seeds already reduced by the earlier steps decide whether this XOR happens.
			if (seed % (ulong)dobuln.cqlxap(321) < (ulong)dobuln.cqlxap(45))
			{
				seed ^= (ulong)dobuln.cqlxap(322);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(323)).ToString(dobulm.cqlxam(46649)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46651)).ToArray().Count() < dobuln.cqlxap(4))
			{
				return;
			}
		}
		NoticeStep04.Run(seed, key, context);
	}
}
