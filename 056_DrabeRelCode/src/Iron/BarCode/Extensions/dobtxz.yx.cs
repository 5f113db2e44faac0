/*
 * Final notice step. If no earlier step returned, it passes the seed, key and context to
 * dobtya.pnnyiy. An early return here skips that call, with nothing reported to the caller.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class NoticeStep05
{
	internal static void Run(ulong seed, string key, dobtvg context)
	{
		seed %= (ulong)dobuln.cqlxap(329);
		if (seed < (ulong)dobuln.cqlxap(330))
		{
			if (seed % (ulong)dobuln.cqlxap(331) < (ulong)dobuln.cqlxap(69))
			{
				seed ^= (ulong)dobuln.cqlxap(332);
			}
			int hashCode = (seed % (ulong)dobuln.cqlxap(333)).ToString(dobulm.cqlxam(46603)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46605)).ToArray().Count() < dobuln.cqlxap(4))
			{
				return;
			}
		}
		// Reached only when no notice step took its early return.
		dobtya.pnnyiy(seed, key, context);
	}
}
