// Sequential GUIDs (SQL Server orders uniqueidentifier values by their last six bytes) and their
// plain text form.
using System;

namespace IxtaVik
{
    public static class TzGUIDExt
    {
        /// <summary>
        /// A random GUID whose last six bytes hold the milliseconds since the given day (UTC), most
        /// significant first, so GUIDs made later sort after earlier ones.
        /// </summary>
        public static Guid CreateSequentialGuid(int year, int month, int day)
        {
            byte[] bytes = Guid.NewGuid().ToByteArray();
            long milliseconds = (long)(DateTime.UtcNow - new DateTime(year, month, day, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            for (int i = 15; i >= 10; i--, milliseconds >>= 8)
                bytes[i] = (byte)milliseconds;
            return new Guid(bytes);
        }

        /// <summary>The 32 lower-case hex digits, without dashes or braces.</summary>
        public static string AsStringLowerClean(this Guid guid) => guid.ToString("N");
    }
}
