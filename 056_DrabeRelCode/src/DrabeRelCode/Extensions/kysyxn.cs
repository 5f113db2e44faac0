/*
 * Two short codes, 0 and 1. uaoxln maps each to a text, with a fallback for other values. uaoxlo
 * appends the number, and uaoxlp checks the 0–1 range.
 */
namespace DrabeRelCode.Extensions;

internal abstract class kysyxn
{
	public const short aiyvcc = 0;

	public const short aiyvcd = 1;

	public static string uaoxln(short value)
	{
		switch (value)
		{
		case 0:
			return kytdko.bpqyoa("", 60498);
		case 1:
			return kytdko.bpqyoa("", 60367);
		default:
			return kytdko.bpqyoa("", 63730);
		}
	}

	public static string uaoxlo(short value)
	{
		return uaoxln(value) + kytdko.bpqyoa("", 62884) + value.ToString() + kytdko.bpqyoa("", 62989);
	}

	public static bool uaoxlp(short value)
	{
		if (value >= 0)
		{
			return value <= 1;
		}
		return false;
	}
}
