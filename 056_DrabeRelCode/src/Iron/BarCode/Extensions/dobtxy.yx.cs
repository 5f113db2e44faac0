/*
 * Fourth notice step. It applies another modulus, threshold and XOR constant to the inherited
 * seed, then either returns silently or calls NoticeStep05 with the result.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;

internal static class NoticeStep04
{
	internal static void Run(ulong seed, string key, dobtvg context)
	{
		seed %= (ulong)dobuln.cqlxap(324);
		if (seed < (ulong)dobuln.cqlxap(325))
		{
			if (seed % (ulong)dobuln.cqlxap(326) < (ulong)dobuln.cqlxap(33))
			{
				seed ^= (ulong)dobuln.cqlxap(327);
			}
			// The hash input is the reduced remainder's formatted text, not the key or context.
			int hashCode = (seed % (ulong)dobuln.cqlxap(328)).ToString(dobulm.cqlxam(46592)).GetHashCode();
			if ((hashCode.ToString() + dobulm.cqlxam(46594)).ToArray().Count() < dobuln.cqlxap(4))
			{
				return;
			}
		}
		NoticeStep05.Run(seed, key, context);
	}
}
