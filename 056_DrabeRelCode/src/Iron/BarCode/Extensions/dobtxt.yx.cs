/*
 * Ends the license-check chain. It offsets the seed by the current millisecond and compares a
 * combined string with a formatted seed. The outcome is latched in a static flag. Unless that flag
 * is set, the decision goes to dobuex.biyoww.
 */
using System;
namespace Iron.BarCode.Extensions;

internal static class LicenseCheckFinal
{
	/// <summary>
	/// Once set to true it stays true for the process, because nothing shown here clears it.
	/// </summary>
	internal static bool tripped;

	internal static bool Check(ulong seed, string key, dobtvg context, out string message)
	{
		// DateTime.Now.Millisecond lies in 0 to 999, so the seed grows by at most 999.
		seed += (ulong)DateTime.Now.Millisecond;
		string combined = seed + string.Format(dobulm.cqlxam(47046), key, context);
		if (!tripped)
		{
			// The comparison only runs while the flag is false, which makes a true result sticky.
			tripped = combined == seed.ToString(dobulm.cqlxam(47064));
		}
		if (tripped)
		{
			message = string.Format(dobulm.cqlxam(47066), context);
			message.Substring(dobuln.cqlxap(1), message.Length - dobuln.cqlxap(0));
			return dobuln.cqlxap(0) != 0;
		}
		return dobuex.biyoww(key, context, out message);
	}
}
