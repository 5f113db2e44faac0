/*
 * Four short codes, 0 to 3, which horgyg maps to texts. horgyh appends the raw number, so an
 * unknown code still shows its value next to the fallback text.
 */
namespace DrabeRelCode.Extensions;

internal abstract class kysyxk
{
	public const short vlrrkn = 0;

	public const short vlrrko = 1;

	public const short vlrrkp = 2;

	public const short vlrrkq = 3;

	public static string horgyg(short value)
	{
		switch (value)
		{
		case 0:
			return kytdko.bpqyoa("", 63474);
		case 1:
			return kytdko.bpqyoa("", 60341);
		case 2:
			return kytdko.bpqyoa("", 59122);
		case 3:
			return kytdko.bpqyoa("", 60286);
		// Anything outside 0–3 lands here.
		default:
			return kytdko.bpqyoa("", 59528);
		}
	}

	public static string horgyh(short value)
	{
		return horgyg(value) + kytdko.bpqyoa("", 59610) + value.ToString() + kytdko.bpqyoa("", 58519);
	}
}
