/*
 * Converts DateTime values to and from a date string that carries a time-zone offset. Convert
 * formats the local time and appends a signed hours-and-minutes offset from the overridable
 * GetTimeZoneOffset(DateTime). Parse reads the date parts from a regex match, fills in missing
 * parts, and subtracts the parsed offset from the result.
 */
using System;
using Iron.BarCode;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Iron.BarCode.Extensions
{
    internal class PdfDateConverter
    {
private const string PdfDatePattern = "(D:)?(?<year>\\d{4})(?<month>\\d{0,2})(?<day>\\d{0,2})(?<hour>\\d{0,2})(?<minute>\\d{0,2})(?<second>\\d{0,2})(?<relation>\\+|\\-|\\Z)?(?<off_hour>\\d{0,2})?('(?<off_min>\\d{0,2})')?";

[Obsolete("Use GetTimeZoneOffset(DateTime). This overload ignores DST and is no longer consulted by Convert.")]
public virtual TimeSpan GetTimeZoneOffset()
{
    return TimeZoneInfo.Local.BaseUtcOffset;
}
public virtual TimeSpan GetTimeZoneOffset(DateTime value)
{
    return TimeZoneInfo.Local.GetUtcOffset(value);
}

public string Convert(DateTime value)
{
    var localTime = (int)value.Kind == orrbkn.jcomog(2) ? value.ToLocalTime() : value;
    // The offset is taken for the converted time itself, so daylight-saving rules for that date
    // apply.
    var offset = GetTimeZoneOffset(localTime);
    string datePart = localTime.ToString(orrbkm.jcomod(5009), CultureInfo.InvariantCulture);
    string offsetPart;

    // A zero-length offset gets its own fixed suffix instead of a signed hours-and-minutes part.
    if (offset.TotalMinutes == orrbkn.jcomog(8))
    {
        offsetPart = orrbkm.jcomod(11376);
    }
    else
    {
        var sign = offset.TotalMinutes >= orrbkn.jcomog(8) ? orrbkm.jcomod(11300) : orrbkm.jcomod(11355);
        string hours;
        string minutes;
        // Absolute values are used because the sign is written separately; an offset of -3:30 has
        // Hours -3 and Minutes -30, which become 3 and 30 here.
        hours = Math.Abs(offset.Hours).ToString(orrbkm.jcomod(11271), CultureInfo.InvariantCulture);
        minutes = Math.Abs(offset.Minutes).ToString(orrbkm.jcomod(11271), CultureInfo.InvariantCulture);
        offsetPart = $"{sign}{hours}{orrbkm.jcomod(11501)}{minutes}{orrbkm.jcomod(11501)}";
    }

    string result = orrbkm.jcomod(11466) + datePart + offsetPart;
    return result;
}

public DateTime Parse(string value)
{
    var regex = new Regex(orrbkm.jcomod(11407));

    var match = regex.Match(value);

    if (!match.Success)
        throw new FormatException(orrbkm.jcomod(11716) + value + orrbkm.jcomod(11649));

    var culture = CultureInfo.InvariantCulture;
    var styles = (NumberStyles)orrbkn.jcomog(55);

    int year = int.Parse(match.Groups[orrbkm.jcomod(11884)].Value, culture);
    // An empty or non-numeric group makes TryParse fail and leaves the value at 0, while the year
    // uses int.Parse and throws FormatException instead.
    int.TryParse(match.Groups[orrbkm.jcomod(11873)].Value, styles, culture, out int month);
    int.TryParse(match.Groups[orrbkm.jcomod(11899)].Value, styles, culture, out int day);
    int.TryParse(match.Groups[orrbkm.jcomod(11903)].Value, styles, culture, out int hour);
    int.TryParse(match.Groups[orrbkm.jcomod(11888)].Value, styles, culture, out int minute);
    int.TryParse(match.Groups[orrbkm.jcomod(11851)].Value, styles, culture, out int second);
    int.TryParse(match.Groups[orrbkm.jcomod(11842)].Value, styles, culture, out int offsetHours);
    int.TryParse(match.Groups[orrbkm.jcomod(11867)].Value, styles, culture, out int offsetMinutes);

    string relation = match.Groups[orrbkm.jcomod(11859)].Value;

    // Month and day are raised to at least 1 because an absent group parses as 0, which the
    // DateTime constructor rejects; out-of-range values such as month 13 still throw.
    var dateTime = new DateTime(year, Math.Max(month, 1), Math.Max(day, 1), hour, minute, second);

    TimeSpan offset;
    // Which sign the offset gets depends on the captured relation text; any other text, including
    // an empty group, means no offset.
    if (relation == orrbkm.jcomod(11816))
        offset = -new TimeSpan(offsetHours, offsetMinutes, orrbkn.jcomog(1));
    else if (relation == orrbkm.jcomod(11822))
        offset = new TimeSpan(offsetHours, offsetMinutes, orrbkn.jcomog(1));
    else
        offset = TimeSpan.Zero;

    // The offset is subtracted, so the value is UTC; the Kind is set without any further conversion.
    var result = DateTime.SpecifyKind(dateTime - offset, (DateTimeKind)orrbkn.jcomog(2));

    return result;
}
    }
}
