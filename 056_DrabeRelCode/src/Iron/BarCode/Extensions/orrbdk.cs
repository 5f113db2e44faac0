/*
 * Classifies a key string as rsflyd or sflazl by its shape alone. Once whitespace is removed, the
 * key needs at least six '_'-separated parts, and the fifth part, upper-cased, needs at least five
 * '-'-separated pieces. The key passes if the leading pieces join to a listed word. Otherwise it
 * needs exactly five pieces, and the last three must pass the letter and digit checks.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions;

internal static class orrbdk
{
	private const int yeaolg = 5;

	private const int yeaolh = 4;

	private const int yeaoli = 3;

	private const int yeaolj = 2;

	private static readonly string[] yeaolk = new string[3]
	{
		"TRIAL",
		"DEMO",
		"EXAMPLEPROJECTID-LOCATION-FEATURE"
	};

	public static orrbdj yctayn(string ydkdrb)
	{
		if (string.IsNullOrWhiteSpace(ydkdrb))
		{
			return orrbdj.sflazl;
		}
		// Removes whitespace anywhere in the key, so line breaks inside a pasted key don't change
		// the result.
		string text = new string(ydkdrb.Where((char ydkdrc) => !char.IsWhiteSpace(ydkdrc)).ToArray());
		char[] separator = new char[1] { '_' };
		string[] array = text.Split(separator);
		if (array.Length < 6)
		{
			return orrbdj.sflazl;
		}
		string text2 = array[4].ToUpperInvariant();
		char[] separator2 = new char[1] { '-' };
		string[] array2 = text2.Split(separator2);
		if (array2.Length < 5)
		{
			return orrbdj.sflazl;
		}
		// Joins all but the last three pieces with no separator. For example, "TRI-AL-X-Y-Z" gives
		// "TRIAL", which matches the list.
		string value = string.Join(string.Empty, array2.Take(array2.Length - 3).ToArray());
		if (yeaolk.Contains(value, StringComparer.Ordinal))
		{
			return orrbdj.rsflyd;
		}
		if (array2.Length != 5 || !yctayo(array2, array2.Length - 3))
		{
			return orrbdj.sflazl;
		}
		return orrbdj.rsflyd;
	}

	private static bool yctayo(string[] ydkdrb, int ydkdrc)
	{
		// Requires 1–2 letters, then exactly three characters from '2' to '7', then exactly four
		// letters.
		if (yctayp(ydkdrb[ydkdrc], 1, 2) && yctayq(ydkdrb[ydkdrc + 1], 3))
		{
			return yctayp(ydkdrb[ydkdrc + 2], 4, 4);
		}
		return false;
	}

	private static bool yctayp(string ydkdrb, int ydkdrc, int ydkdrd)
	{
		// The length must fall in the inclusive range, and every character must be an uppercase
		// ASCII letter A–Z.
		if (ydkdrb.Length >= ydkdrc && ydkdrb.Length <= ydkdrd)
		{
			return ydkdrb.All((char ydkdre) => ydkdre >= 'A' && ydkdre <= 'Z');
		}
		return false;
	}

	private static bool yctayq(string ydkdrb, int ydkdrc)
	{
		if (ydkdrb.Length == ydkdrc)
		{
			return ydkdrb.All((char ydkdrd) => ydkdrd >= '2' && ydkdrd <= '7');
		}
		return false;
	}
}
