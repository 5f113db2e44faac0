/*
 * Formats a DateTime as text with a signed UTC offset and parses such text back into a DateTime.
 * mxautc takes the offset from the overridable mxaute and adds the daylight saving shift for the
 * date. mxautd reads the date fields through named regex groups and applies any parsed offset by
 * subtraction.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Iron.BarCode.Extensions
{
    internal class cntifj
    {
        private const string DatePattern = "(D:)?(?<year>\\d{4})(?<month>\\d{0,2})(?<day>\\d{0,2})(?<hour>\\d{0,2})(?<minute>\\d{0,2})(?<second>\\d{0,2})(?<relation>\\+|\\-|\\Z)?(?<off_hour>\\d{0,2})?('(?<off_min>\\d{0,2})')?";

        /// <summary>
        /// Virtual, so a subclass can supply a different base offset. mxautc still adds the local
        /// daylight saving difference on top of it.
        /// </summary>
        public virtual TimeSpan mxaute()
        {
            return TimeZoneInfo.Local.BaseUtcOffset;
        }

        public string mxautc(DateTime value)
        {
            // Utc values are shifted to local time. Local and Unspecified values are taken as
            // already local.
            DateTime dateTime = ((value.Kind != DateTimeKind.Utc) ? value : value.ToLocalTime());
            // Base offset plus any daylight saving adjustment in effect at this date.
            TimeSpan timeSpan = mxaute() + (TimeZoneInfo.Local.GetUtcOffset(dateTime) - TimeZoneInfo.Local.BaseUtcOffset);
            string text = dateTime.ToString(cntiij.hvdwhf(10608), CultureInfo.InvariantCulture);
            string text2;
            // An offset equal to the hvdwhl(8) constant gets a fixed marker. Otherwise the sign is
            // chosen by comparing against the same constant, and the hours and minutes are written
            // as absolute values, each followed by the hvdwhf(10496) separator.
            if (timeSpan.TotalMinutes == cntiik.hvdwhl(8))
            {
                text2 = cntiij.hvdwhf(10563);
            }
            else
            {
                string text3 = ((!(timeSpan.TotalMinutes >= cntiik.hvdwhl(8))) ? cntiij.hvdwhf(10570) : cntiij.hvdwhf(10579));
                string text4 = Math.Abs(timeSpan.Hours).ToString(cntiij.hvdwhf(10537));
                string text5 = Math.Abs(timeSpan.Minutes).ToString(cntiij.hvdwhf(10537));
                text2 = text3 + text4 + cntiij.hvdwhf(10496) + text5 + cntiij.hvdwhf(10496);
            }
            string text6 = cntiij.hvdwhf(10514) + text + text2;
            return text6;
        }

        public DateTime mxautd(string text)
        {
            Regex regex = new Regex(cntiij.hvdwhf(10659));
            Match match = regex.Match(text);
            if (!match.Success)
            {
                // When the text does not match, the method fails with FormatException and quotes
                // the input.
                throw new FormatException(cntiij.hvdwhf(10255) + text + cntiij.hvdwhf(10483));
            }
            // This group uses int.Parse, so an empty or non-numeric value throws. The later groups
            // use TryParse and fall back to 0.
            int year = int.Parse(match.Groups[cntiij.hvdwhf(10433)].Value);
            int.TryParse(match.Groups[cntiij.hvdwhf(10436)].Value, out var result);
            int.TryParse(match.Groups[cntiij.hvdwhf(10444)].Value, out var result2);
            int.TryParse(match.Groups[cntiij.hvdwhf(10453)].Value, out var result3);
            int.TryParse(match.Groups[cntiij.hvdwhf(10458)].Value, out var result4);
            int.TryParse(match.Groups[cntiij.hvdwhf(10404)].Value, out var result5);
            int.TryParse(match.Groups[cntiij.hvdwhf(10415)].Value, out var result6);
            int.TryParse(match.Groups[cntiij.hvdwhf(10427)].Value, out var result7);
            string value = match.Groups[cntiij.hvdwhf(10373)].Value;
            // Missing month or day parse as 0 and default to the first.
            DateTime dateTime = new DateTime(year, Math.Max(result, 1), Math.Max(result2, 1), result3, result4, result5, CultureInfo.InvariantCulture.Calendar);
            // The offset is subtracted, so the result is normalised to UTC.
            TimeSpan value2 = ((value == cntiij.hvdwhf(10385)) ? new TimeSpan(result6 * -1, result7 * -1, cntiik.hvdwhi(1)) : ((!(value == cntiij.hvdwhf(10389))) ? TimeSpan.Zero : new TimeSpan(result6, result7, cntiik.hvdwhi(1))));
            // The result's Kind is Unspecified, because the constructor above sets none.
            // Out-of-range fields, such as a month above 12, make that constructor throw
            // ArgumentOutOfRangeException.
            return dateTime - value2;
        }
    }
}
