/*
 * Int constants in two overlapping sets, 0–2 and 1–5, so 1 and 2 each have two names. vfdvlf names
 * 0 too, but vfdvlh accepts only 1–5.
 */
namespace DrabeRelCode.Extensions;

internal abstract class kysyxo
{
	public const int gfagvk = 0;

	public const int gfagvl = 1;

	public const int gfagvm = 2;

	public const int gfagvn = 1;

	public const int gfagvo = 2;

	public const int gfagvp = 3;

	public const int gfagvq = 4;

	public const int gfagvr = 5;

	public static string vfdvlf(int value)
	{
		switch (value)
		{
		case 0:
			return kytdko.bpqyoa("", 57636);
		case 1:
			return kytdko.bpqyoa("", 62253);
		case 2:
			return kytdko.bpqyoa("", 62358);
		case 3:
			return kytdko.bpqyoa("", 61113);
		case 4:
			return kytdko.bpqyoa("", 59473);
		case 5:
			return kytdko.bpqyoa("", 63249);
		default:
			return kytdko.bpqyoa("", 59961);
		}
	}

	public static string vfdvlg(int value)
	{
		return vfdvlf(value) + kytdko.bpqyoa("", 61539) + value.ToString() + kytdko.bpqyoa("", 62009);
	}

	public static bool vfdvlh(int value)
	{
		// Subtracting 1 and casting to uint folds both bounds into one test. 0 becomes
		// uint.MaxValue and fails, 5 becomes 4 and passes, and 6 becomes 5 and fails.
		return (uint)(value - 1) <= 4u;
	}
}
