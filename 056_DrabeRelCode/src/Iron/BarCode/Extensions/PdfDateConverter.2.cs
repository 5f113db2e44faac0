/*
 * Converts between DateTime values and PDF date strings. ToPdfDateString formats the local time
 * with a fixed invariant-culture pattern and appends an offset built from GetUtcOffset plus the
 * daylight-saving shift at that moment. ParsePdfDate matches text with a regular expression, reads
 * each date part and subtracts the parsed offset. GetUtcOffset is virtual, and overriding it
 * changes the base offset that ToPdfDateString uses.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Iron.BarCode.Extensions
{
    internal class PdfDateConverter 
    {
        const string PdfDatePattern = "(D:)?(?<year>\\d{4})(?<month>\\d{0,2})(?<day>\\d{0,2})(?<hour>\\d{0,2})(?<minute>\\d{0,2})(?<second>\\d{0,2})(?<relation>\\+|\\-|\\Z)?(?<off_hour>\\d{0,2})?('(?<off_min>\\d{0,2})')?";

        public virtual TimeSpan GetUtcOffset()
        {
            return TimeZoneInfo.Local.BaseUtcOffset;
        }
        public string ToPdfDateString(DateTime dateTime)
        {
            // A value whose Kind equals one fixed value is first converted to local time; any
            // other value is used as it is.
            var localTime = (int) dateTime.Kind == psscfa.kwbmit(0) ? dateTime.ToLocalTime() : dateTime;

            // Adds the daylight-saving difference to the base offset. In a +1:00 zone during
            // summer time, the result is +1:00 + (2:00 - 1:00) = +2:00. An override that returns
            // +5:00 would give +6:00 in the same zone.
            var utcOffset = GetUtcOffset()
                            + (TimeZoneInfo.Local.GetUtcOffset(localTime) - TimeZoneInfo.Local.BaseUtcOffset);
            var dateText = localTime.ToString(psscez.kwbmiq(61244), CultureInfo.InvariantCulture);

            string offsetText;
            if (utcOffset.TotalMinutes == psscfa.kwbmiw(8))
            {
                offsetText = psscez.kwbmiq(60631);
            }
            else
            {
                // Hours and minutes use absolute values because both components of a negative
                // TimeSpan are negative. For -5:30 this gives 5 and 30, and the sign is carried
                // separately.
                var sign = utcOffset.TotalMinutes >= psscfa.kwbmiw(8) ? psscez.kwbmiq(60656) : psscez.kwbmiq(60612);
                var hours = Math.Abs(utcOffset.Hours).ToString(psscez.kwbmiq(60640));
                var minutes = Math.Abs(utcOffset.Minutes).ToString(psscez.kwbmiq(60640));
                offsetText = sign + hours + psscez.kwbmiq(60553)
                         + minutes + psscez.kwbmiq(60553);
            }

            var result = psscez.kwbmiq(60599) + dateText + offsetText;
            return result;
        }

        /// <summary>
        /// Missing month, day or time parts parse to zero; month and day are then raised to 1.
        /// </summary>
        public DateTime ParsePdfDate(string text)
        {
            // A new Regex is built on each call. Any text the pattern does not match raises
            // FormatException with the text in the message.
            var regex = new Regex(psscez.kwbmiq(60580));
            var match = regex.Match(text);
            if (!match.Success)
            {
                throw new FormatException(psscez.kwbmiq(60909)
                                          + text + psscez.kwbmiq(60856));
            }
            // The year must parse. Every other part uses TryParse, which leaves zero when its
            // group is empty.
            var year = int.Parse(match.Groups[psscez.kwbmiq(60765)].Value);
            int.TryParse(match.Groups[psscez.kwbmiq(60748)].Value, out var month);
            int.TryParse(match.Groups[psscez.kwbmiq(60796)].Value, out var day);
            int.TryParse(match.Groups[psscez.kwbmiq(60776)].Value, out var hour);
            int.TryParse(match.Groups[psscez.kwbmiq(60695)].Value, out var minute);
            int.TryParse(match.Groups[psscez.kwbmiq(60674)].Value, out var second);
            int.TryParse(match.Groups[psscez.kwbmiq(60731)].Value, out var offsetHours);
            int.TryParse(match.Groups[psscez.kwbmiq(60722)].Value, out var offsetMinutes);
            var relation = match.Groups[psscez.kwbmiq(60714)].Value;
            // Out-of-range parts such as month 13 or hour 24 make the DateTime constructor throw
            // ArgumentOutOfRangeException.
            var date = new DateTime(year, Math.Max(month, 1), Math.Max(day, 1), hour, minute, second, CultureInfo.InvariantCulture.Calendar);

            TimeSpan offset;
            // Offset hours and minutes are both negated in the negative case.
            if (relation == psscez.kwbmiq(60705))
            {
                offset = new TimeSpan(offsetHours * -1, offsetMinutes * -1, psscfa.kwbmit(1));
            }
            else if (relation == psscez.kwbmiq(62175))
            {
                // In this branch the parsed sign is kept, so a stated 10:00 with a two-hour offset
                // becomes 08:00.
                offset = new TimeSpan(offsetHours, offsetMinutes, psscfa.kwbmit(1));
            }
            else
            {
                // A relation that matches neither compared string, including an empty one, yields
                // a zero offset, and any parsed offset digits are ignored.
                offset = TimeSpan.Zero;
            }
            
            // The offset is subtracted from the stated time, so the result is UTC with an
            // unspecified kind.
            var result = date - offset;
            return result;
        }
    }
}
