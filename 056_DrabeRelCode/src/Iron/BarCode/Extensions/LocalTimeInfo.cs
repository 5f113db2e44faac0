/*
 * Formats a DateTime as a PDF date string with a signed hour and minute offset, and parses such
 * strings back into a DateTime with the offset removed. The base offset comes from the virtual
 * GetUtcOffset, so a subclass can replace it. FormatPdfDate still adds the local zone's daylight
 * saving shift on top of it.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
namespace Iron.BarCode.Extensions;

internal class LocalTimeInfo
{
	/// <summary>
	/// Accepts an optional prefix and a four-digit year, then up to two digits for each later date
	/// field. It ends with an optional sign, offset hours, and minutes wrapped in apostrophes.
	/// </summary>
	private const string PdfDatePattern = "(D:)?(?<year>\\d{4})(?<month>\\d{0,2})(?<day>\\d{0,2})(?<hour>\\d{0,2})(?<minute>\\d{0,2})(?<second>\\d{0,2})(?<relation>\\+|\\-|\\Z)?(?<off_hour>\\d{0,2})?('(?<off_min>\\d{0,2})')?";

	/// <summary>
	/// Returns the local zone's standard offset, without daylight saving. It is virtual so a
	/// subclass can supply a different base.
	/// </summary>
	public virtual TimeSpan GetUtcOffset()
	{
		return TimeZoneInfo.Local.BaseUtcOffset;
	}

	public string FormatPdfDate(DateTime value)
	{
		// Values of one DateTimeKind are converted to local time first, and all others are
		// formatted as given.
		DateTime dateTime = ((value.Kind == (DateTimeKind)rvedlt.kjgjbw(0)) ? value.ToLocalTime() : value);
		// Adds the daylight saving shift in effect on that date to the base offset.
		TimeSpan timeSpan = GetUtcOffset() + (TimeZoneInfo.Local.GetUtcOffset(dateTime) - TimeZoneInfo.Local.BaseUtcOffset);
		string text = dateTime.ToString(rvedls.kjgjbt(7696), CultureInfo.InvariantCulture);
		string text2;
		// An offset equal to the rvedlt.kjgjbz(8) value gets a single fixed suffix. Any other
		// offset gets a sign string, then hours and minutes, each followed by the same separator.
		if (timeSpan.TotalMinutes == rvedlt.kjgjbz(8))
		{
			text2 = rvedls.kjgjbt(7757);
		}
		else
		{
			string text3 = ((timeSpan.TotalMinutes >= rvedlt.kjgjbz(8)) ? rvedls.kjgjbt(7753) : rvedls.kjgjbt(7755));
			// Absolute values are used because the sign is written separately. For example, an
			// offset of -5:30 has Hours -5 and Minutes -30, which print as 5 and 30.
			string text4 = Math.Abs(timeSpan.Hours).ToString(rvedls.kjgjbt(7765));
			string text5 = Math.Abs(timeSpan.Minutes).ToString(rvedls.kjgjbt(7765));
			string[] parts = new string[rvedlt.kjgjbw(10)];
			parts[rvedlt.kjgjbw(1)] = text3;
			parts[rvedlt.kjgjbw(0)] = text4;
			parts[rvedlt.kjgjbw(2)] = rvedls.kjgjbt(8096);
			parts[rvedlt.kjgjbw(4)] = text5;
			parts[rvedlt.kjgjbw(3)] = rvedls.kjgjbt(8096);
			text2 = string.Concat(parts);
		}
		return rvedls.kjgjbt(8072) + text + text2;
	}

	public DateTime ParsePdfDate(string value)
	{
		// A new Regex is built from the pattern on every call.
		Regex regex = new Regex(rvedls.kjgjbt(8164));
		Match match = regex.Match(value);
		if (!match.Success)
		{
			throw new FormatException(rvedls.kjgjbt(165) + value + rvedls.kjgjbt(129));
		}
		// TryParse leaves month and day at zero when empty, so they are raised to one below.
		int year = int.Parse(match.Groups[rvedls.kjgjbt(147)].Value);
		int.TryParse(match.Groups[rvedls.kjgjbt(253)].Value, out var month);
		int.TryParse(match.Groups[rvedls.kjgjbt(221)].Value, out var day);
		month = Math.Max(month, 1);
		day = Math.Max(day, 1);
		int.TryParse(match.Groups[rvedls.kjgjbt(37)].Value, out var hour);
		int.TryParse(match.Groups[rvedls.kjgjbt(8)].Value, out var minute);
		int.TryParse(match.Groups[rvedls.kjgjbt(18)].Value, out var second);
		int.TryParse(match.Groups[rvedls.kjgjbt(96)].Value, out var offsetHours);
		int.TryParse(match.Groups[rvedls.kjgjbt(73)].Value, out var offsetMinutes);
		string text = match.Groups[rvedls.kjgjbt(439)].Value;
		// Field values out of range, such as month 13 or hour 25, make this constructor throw
		// ArgumentOutOfRangeException.
		DateTime dateTime = new DateTime(year, month, day, hour, minute, second, CultureInfo.InvariantCulture.Calendar);
		// Depending on the relation group, the offset is taken as parsed, negated, or ignored, and
		// subtracted, so the result is UTC with an unspecified Kind.
		TimeSpan timeSpan = ((!(text == rvedls.kjgjbt(386))) ? ((!(text == rvedls.kjgjbt(403))) ? TimeSpan.Zero : new TimeSpan(offsetHours, offsetMinutes, rvedlt.kjgjbw(1))) : new TimeSpan(offsetHours * -1, offsetMinutes * -1, rvedlt.kjgjbw(1)));
		return dateTime - timeSpan;
	}
}
