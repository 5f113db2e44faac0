/*
 * Rewrites a string by replacing two-character escape pairs with single characters, and returns
 * null when a pair is malformed. Each of four marker characters takes the character after it,
 * whose range picks the output: either that character shifted by a fixed offset, or a fixed
 * replacement. All other characters are copied unchanged.
 */
namespace Iron.BarCode.Extensions;

internal static class ExtendedTextDecoder
{
	/// <summary>
	/// A null packRow throws on Length. After a valid pair, i advances once more inside the body so
	/// the second character is not copied again. A marker as the last character returns null, and
	/// so does a second character outside the allowed ranges for the first three markers. For the
	/// kwbmit(25) marker, an unmatched second character is not an error: the marker is copied as
	/// is, and the continue skips the extra advance, so the next pass handles that character and
	/// may treat it as a marker.
	/// </summary>
	internal static string Decode(string packRow)
	{
		int length = packRow.Length;
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(length);
		for (int i = psscfa.kwbmit(1); i < length; i += psscfa.kwbmit(0))
		{
			char c = packRow[i];
			if (c == psscfa.kwbmit(22) || c == psscfa.kwbmit(23) || c == psscfa.kwbmit(24) || c == psscfa.kwbmit(25))
			{
				if (i + psscfa.kwbmit(0) >= packRow.Length)
				{
					return null;
				}
				char c2 = packRow[i + psscfa.kwbmit(0)];
				char c3 = (char)psscfa.kwbmit(1);
				if (c == psscfa.kwbmit(22))
				{
					if (c2 >= psscfa.kwbmit(26) && c2 <= psscfa.kwbmit(27))
					{
						c3 = (char)(c2 + psscfa.kwbmit(17));
					}
					else
					{
						return null;
					}
				}
				else if (c == psscfa.kwbmit(23))
				{
					if (c2 >= psscfa.kwbmit(26) && c2 <= psscfa.kwbmit(27))
					{
						c3 = (char)(c2 - psscfa.kwbmit(28));
					}
					else
					{
						return null;
					}
				}
				else if (c == psscfa.kwbmit(24))
				{
					if (c2 >= psscfa.kwbmit(26) && c2 <= psscfa.kwbmit(29))
					{
						c3 = (char)(c2 - psscfa.kwbmit(30));
					}
					else if (c2 >= psscfa.kwbmit(31) && c2 <= psscfa.kwbmit(32))
					{
						c3 = (char)(c2 - psscfa.kwbmit(33));
					}
					else if (c2 >= psscfa.kwbmit(34) && c2 <= psscfa.kwbmit(35))
					{
						c3 = (char)(c2 + psscfa.kwbmit(20));
					}
					else if (c2 >= psscfa.kwbmit(36) && c2 <= psscfa.kwbmit(37))
					{
						c3 = (char)(c2 + psscfa.kwbmit(22));
					}
					else if (c2 == psscfa.kwbmit(38))
					{
						c3 = (char)psscfa.kwbmit(1);
					}
					else if (c2 == psscfa.kwbmit(39))
					{
						c3 = (char)psscfa.kwbmit(28);
					}
					else if (c2 == psscfa.kwbmit(40))
					{
						c3 = (char)psscfa.kwbmit(9);
					}
					else if (c2 == psscfa.kwbmit(41) || c2 == psscfa.kwbmit(42) || c2 == psscfa.kwbmit(27))
					{
						c3 = (char)psscfa.kwbmit(43);
					}
					else
					{
						return null;
					}
				}
				else if (c == psscfa.kwbmit(25))
				{
					if (c2 >= psscfa.kwbmit(26) && c2 <= psscfa.kwbmit(35))
					{
						c3 = (char)(c2 - psscfa.kwbmit(17));
					}
					else if (c2 == psscfa.kwbmit(27))
					{
						c3 = (char)psscfa.kwbmit(44);
					}
					else
					{
						stringBuilder.Append(c);
						continue;
					}
				}
				stringBuilder.Append(c3);
				i += psscfa.kwbmit(0);
			}
			else
			{
				stringBuilder.Append(c);
			}
		}
		return stringBuilder.ToString();
	}
}
