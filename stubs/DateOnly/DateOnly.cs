// Stand-in for System.DateOnly (part of .NET 6+ and missing from .NET Framework 4.8):
// a calendar date kept as a day number, with the members the project's net48 builds call.
using System.Globalization;

namespace System
{
    [System.Text.Json.Serialization.JsonConverter(typeof(DateOnlyJsonConverter))]
    public readonly struct DateOnly : IComparable<DateOnly>, IEquatable<DateOnly>, IComparable, IFormattable
    {
        private readonly int _dayNumber;

        private DateOnly(int dayNumber) => _dayNumber = dayNumber;

        public DateOnly(int year, int month, int day) : this(DayNumberOf(new DateTime(year, month, day))) { }

        public static DateOnly MinValue => new(0);
        public static DateOnly MaxValue => new(DayNumberOf(DateTime.MaxValue));

        public int DayNumber => _dayNumber;
        public int Year => ToDateTime().Year;
        public int Month => ToDateTime().Month;
        public int Day => ToDateTime().Day;
        public DayOfWeek DayOfWeek => ToDateTime().DayOfWeek;
        public int DayOfYear => ToDateTime().DayOfYear;

        public static DateOnly FromDateTime(DateTime dateTime) => new(DayNumberOf(dateTime));
        /// <summary>
        /// Any day number is taken here; System.DateOnly throws for one outside 0 to 3652058.
        /// </summary>
        public static DateOnly FromDayNumber(int dayNumber) => new(dayNumber);

        public DateTime ToDateTime() => new DateTime(_dayNumber * TimeSpan.TicksPerDay);
        public DateTime ToDateTime(TimeSpan time) => ToDateTime().Add(time);
        public DateTime ToDateTime(TimeOnly time) => ToDateTime().Add(time.ToTimeSpan());

        public DateOnly AddDays(int days) => new(_dayNumber + days);
        public DateOnly AddMonths(int months) => FromDateTime(ToDateTime().AddMonths(months));
        public DateOnly AddYears(int years) => FromDateTime(ToDateTime().AddYears(years));

        public static DateOnly Parse(string s) => FromDateTime(DateTime.Parse(s, CultureInfo.CurrentCulture));
        public static DateOnly Parse(string s, IFormatProvider provider) => FromDateTime(DateTime.Parse(s, provider));
        public static DateOnly ParseExact(string s, string format, IFormatProvider provider) =>
            FromDateTime(DateTime.ParseExact(s, format, provider));

        public int CompareTo(DateOnly other) => _dayNumber.CompareTo(other._dayNumber);
        /// <summary>
        /// Any non-DateOnly compares as greater here; System.DateOnly does that only for null and
        /// throws ArgumentException otherwise.
        /// </summary>
        public int CompareTo(object obj) => obj is DateOnly other ? CompareTo(other) : 1;
        public bool Equals(DateOnly other) => _dayNumber == other._dayNumber;
        public override bool Equals(object obj) => obj is DateOnly other && Equals(other);
        public override int GetHashCode() => _dayNumber;

        public static bool operator ==(DateOnly a, DateOnly b) => a._dayNumber == b._dayNumber;
        public static bool operator !=(DateOnly a, DateOnly b) => a._dayNumber != b._dayNumber;
        public static bool operator <(DateOnly a, DateOnly b) => a._dayNumber < b._dayNumber;
        public static bool operator >(DateOnly a, DateOnly b) => a._dayNumber > b._dayNumber;
        public static bool operator <=(DateOnly a, DateOnly b) => a._dayNumber <= b._dayNumber;
        public static bool operator >=(DateOnly a, DateOnly b) => a._dayNumber >= b._dayNumber;

        public override string ToString() => ToDateTime().ToString("d", CultureInfo.CurrentCulture);
        public string ToString(string format) => ToDateTime().ToString(format, CultureInfo.CurrentCulture);
        public string ToString(string format, IFormatProvider provider) => ToDateTime().ToString(format, provider);

        private static int DayNumberOf(DateTime dateTime) => (int)(dateTime.Ticks / TimeSpan.TicksPerDay);
    }
}
