/*
 * Scales lengths by fixed factors: wcobqt multiplies by 2.8346456693 and wcobqu divides by it, so
 * each undoes the other.
 */
namespace Iron.BarCode.Extensions;

internal static class mkousc
{
	private const double mjarfq = 0.0138888888746798;

	private const double mjarfr = 2.8346456693;

	/// <summary>
	/// The factor is about 1/72, so 36 with pagewidth 200 gives about 100.
	/// </summary>
	internal static double wcobqs(double cache, int pagewidth)
	{
		return cache * mjarfq * pagewidth;
	}

	internal static double wcobqt(double cache)
	{
		return cache * mjarfr;
	}

	internal static double wcobqu(double cache)
	{
		return cache / mjarfr;
	}
}
