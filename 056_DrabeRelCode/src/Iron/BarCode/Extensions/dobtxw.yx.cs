/*
 * Second notice step, using the same seed arithmetic as the first with its own table indices. It
 * either stops the chain or forwards the modified seed to NoticeStep03.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class NoticeStep02
{
	internal static void Run(ulong seed, string key, dobtvg context)
	{
		seed %= (ulong)dobuln.cqlxap(314);
		if (seed < (ulong)dobuln.cqlxap(315))
		{
			// The XOR is applied only to seeds below the threshold whose remainder also falls
			// under this bound.
			if (seed % (ulong)dobuln.cqlxap(316) < (ulong)dobuln.cqlxap(69))
			{
				seed ^= (ulong)dobuln.cqlxap(317);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(318)).ToString(dobulm.cqlxam(46638)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46640)).ToArray().Count() < dobuln.cqlxap(4))
			{
				return;
			}
		}
		NoticeStep03.Run(seed, key, context);
	}
}
