/*
 * Holds 26 int constants with no methods, so the class only gives names to these values. Being
 * abstract, it cannot be created with new.
 */
namespace DrabeRelCode.Extensions;

internal abstract class kysyxl
{
	public const int ryicph = 0;

	public const int ryicpi = 1;

	public const int ryicpj = 2;

	public const int ryicpk = 3;

	public const int ryicpl = 4;

	public const int ryicpm = 5;

	public const int ryicpn = 6;

	public const int ryicpo = 7;

	public const int ryicpp = 8;

	public const int ryicpq = 9;

	public const int ryicpr = 10;

	public const int ryicps = 11;

	public const int ryicpt = 12;

	public const int ryicpu = 13;

	public const int ryicpv = 14;

	public const int ryicpw = 15;

	public const int ryicpx = 16;

	public const int ryicpy = 17;

	public const int ryicpz = 18;

	public const int ryicqa = 19;

	public const int ryicqb = 20;

	public const int ryicqc = 21;

	public const int ryicqd = 22;

	public const int ryicqe = 23;

	public const int ryicqf = 24;

	/// <summary>
	/// Highest value. Each constant is one more than the one before it, from 0 up to here with no
	/// gaps.
	/// </summary>
	public const int ryicqg = 25;
}
