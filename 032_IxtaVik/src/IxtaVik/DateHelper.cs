/*
 * Converts a DateTime to Unix epoch milliseconds and back; the reverse conversion goes through
 * local time and keeps only the date.
 */
using System;

namespace IxtaVik
{
    public static class DateHelper
    {
        public static long ToUnixEpoch(this DateTime date)
        {
            return new DateTimeOffset(date).ToLocalTime().ToUnixTimeMilliseconds();
        }

        public static DateTime ToDateTime(this long date)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(date).ToLocalTime().Date;
        }
    }
}
