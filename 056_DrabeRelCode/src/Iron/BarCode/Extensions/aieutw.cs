using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Writes and reads date strings in the form matched by PdfDatePattern.
    /// </summary>
    internal class aieutw
    {
        private const string PdfDatePattern = @"(D:)?(?<year>\d{4})(?<month>\d{0,2})(?<day>\d{0,2})(?<hour>\d{0,2})(?<minute>\d{0,2})(?<second>\d{0,2})(?<relation>\+|\-|\Z)?(?<off_hour>\d{0,2})?('(?<off_min>\d{0,2})')?";

        /// <summary>
        /// Returns the offset from Coordinated Universal Time (UTC) for the local time zone.
        /// </summary>
        public virtual TimeSpan ihouur() => TimeZoneInfo.Local.BaseUtcOffset;

        /// <summary>
        /// UTC input is converted to local time first, so the written time and the appended offset
        /// describe the same clock. The offset is the zone's base offset plus any daylight saving
        /// shift in effect on that date.
        /// </summary>
        public string ihouup(DateTime dateTime)
        {
            // Checking whether the dateTime is UTC, if so converting it to local.
            var local = (dateTime.Kind == DateTimeKind.Utc) ? dateTime.ToLocalTime() : dateTime;

            // Value for the Offset that follows the local date and time
            var timezoneOffset = this.ihouur() + (TimeZoneInfo.Local.GetUtcOffset(local) - TimeZoneInfo.Local.BaseUtcOffset);

            var value = local.ToString(aieuwh.lnhjeq(771), CultureInfo.InvariantCulture);

            string sign = string.Empty;

            // A zero offset takes its own branch, and no hour or minute digits are appended.
            if (timezoneOffset.TotalMinutes == 0)
            {
                sign = aieuwh.lnhjeq(884);
            }
            else
            {
                sign = timezoneOffset.TotalMinutes >= 0 ? aieuwh.lnhjeq(880) : aieuwh.lnhjeq(882);
                // Magnitudes are used because the sign prefix already carries the direction. For
                // -05:30, Hours is -5 and Minutes is -30, and both are written as 5 and 30.
                sign += Math.Abs(timezoneOffset.Hours).ToString(aieuwh.lnhjeq(894)) + aieuwh.lnhjeq(891);
                sign += Math.Abs(timezoneOffset.Minutes).ToString(aieuwh.lnhjeq(894)) + aieuwh.lnhjeq(891);
            }

            return aieuwh.lnhjeq(889) + value + sign;
        }

        /// <summary>
        /// Only the year is required. Any group that is empty or missing parses as 0 through
        /// TryParse; a month or day of 0 is raised to 1.
        /// </summary>
        public DateTime ihouuq(string value)
        {
            // using regex to read from the pattern

            var rex = new Regex(PdfDatePattern);
            var match = rex.Match(value);

            // The pattern is not anchored, so any input that contains four consecutive digits
            // matches.
            if (!match.Success)
            {
                throw new FormatException(aieuwh.lnhjeq(970) + value + aieuwh.lnhjeq(22));
            }

            // int.Parse cannot fail here, because a successful match always captures exactly four
            // digits for the year.
            int year = int.Parse(match.Groups[aieuwh.lnhjeq(24)].Value);

            int month;
            int.TryParse(match.Groups[aieuwh.lnhjeq(3)].Value,
                out month);

            int day;
            int.TryParse(match.Groups[aieuwh.lnhjeq(13)].Value,
                out day);

            int hour;
            int.TryParse(match.Groups[aieuwh.lnhjeq(9)].Value,
                out hour);

            int minute;
            int.TryParse(match.Groups[aieuwh.lnhjeq(116)].Value,
                out minute);

            int second;
            int.TryParse(match.Groups[aieuwh.lnhjeq(125)].Value,
                out second);

            int offsetHours;
            int.TryParse(match.Groups[aieuwh.lnhjeq(181)].Value,
                out offsetHours);

            int offsetMinutes;
            int.TryParse(match.Groups[aieuwh.lnhjeq(188)].Value,
                out offsetMinutes);

            string sign = match.Groups[aieuwh.lnhjeq(240)].Value;

            // The result carries no offset and has Kind Unspecified. The offset is subtracted, so the
            // value is UTC.
            var date = new DateTime(year, Math.Max(month, 1), Math.Max(day, 1), hour, minute, second, CultureInfo.InvariantCulture.Calendar);
            var offset = sign == aieuwh.lnhjeq(231)
                ? new TimeSpan(offsetHours*-1, offsetMinutes*-1, 0)
                : sign == aieuwh.lnhjeq(229) ? new TimeSpan(offsetHours, offsetMinutes, 0) : TimeSpan.Zero;

            return date - offset;
        }
    }

}
