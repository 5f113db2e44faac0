/*
 * Two short codes, 1 and 2, with helpers that name a code, append its number to that name, and
 * check that a value is one of the two.
 */
namespace DrabeRelCode.Extensions;

internal abstract class kysyxj
{
	public const short nuuimx = 1;

	public const short nuuimy = 2;

	public static string dgkdti(short value)
	{
		if (value == 1)
		{
			return kytdko.bpqyoa("", 62787);
		}
		if (value == 2)
		{
			return kytdko.bpqyoa("", 61140);
		}
		// Any other value, including 0, gets a shared fallback text.
		return kytdko.bpqyoa("", 60792);
	}

	public static string dgkdtj(short value)
	{
		return dgkdti(value) + kytdko.bpqyoa("", 57655) + value.ToString() + kytdko.bpqyoa("", 59281);
	}

	public static bool dgkdtk(short value)
	{
		if (value >= 1)
		{
			return value <= 2;
		}
		return false;
	}
}
