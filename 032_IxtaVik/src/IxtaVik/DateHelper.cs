using System;

namespace IxtaVik
{
    public static class DateHelper
    {
        public static long ToUnixEpoch(this DateTime date)
        {
            // Gives milliseconds since 1970-01-01 UTC; the offset only changes how the same
            // instant is displayed, not the number.
            var unixDate = new DateTimeOffset(date).ToLocalTime().ToUnixTimeMilliseconds();
            return unixDate;
        }

        public static DateTime ToDateTime(this long date)
        {
            // The time of day is dropped: returns local midnight of that instant.
            var convertedDate = DateTimeOffset.FromUnixTimeMilliseconds(date).ToLocalTime().Date;
            return convertedDate;
        }
    }
}
