/*
 * First notice step. It reduces the seed, maybe XORs it, and checks a hash-derived length. An
 * early return silently ends the whole chain, so NoticeStep02 never runs.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class NoticeStep01
{
	internal static void Run(ulong seed, string key, dobtvg context)
	{
		seed %= (ulong)dobuln.cqlxap(310);
		if (seed < (ulong)dobuln.cqlxap(311))
		{
			if (seed % (ulong)dobuln.cqlxap(158) < (ulong)dobuln.cqlxap(47))
			{
				seed ^= (ulong)dobuln.cqlxap(312);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(313)).ToString(dobulm.cqlxam(46631)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46633)).ToArray().Count() < dobuln.cqlxap(4))
			{
				// Returning here skips every later notice step and the final dobtya.pnnyiy call.
				return;
			}
		}
		NoticeStep02.Run(seed, key, context);
	}
}
