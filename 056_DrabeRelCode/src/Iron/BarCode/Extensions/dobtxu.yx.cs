/*
 * Starts the notice chain at NoticeStep01, with a seed taken from table index 309.
 */
namespace Iron.BarCode.Extensions;

internal static class dobtxu
{
	public static void njccom(string key, dobtvg context)
	{
		ulong seed = (ulong)dobuln.cqlxap(309);
		NoticeStep01.Run(seed, key, context);
	}
}
