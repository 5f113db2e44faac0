// Stand-in for System.TimeOnly (part of .NET 6+ and missing from .NET Framework 4.8): a time of
// day kept as ticks, with the members the project's net48 builds call.
namespace System
{
    public readonly struct TimeOnly : IEquatable<TimeOnly>
    {
        private readonly long _ticks;

        public TimeOnly(long ticks) => _ticks = ticks;

        public static TimeOnly MinValue => new(0);

        public long Ticks => _ticks;
        public TimeSpan ToTimeSpan() => new(_ticks);

        public bool Equals(TimeOnly other) => _ticks == other._ticks;
        public override bool Equals(object obj) => obj is TimeOnly other && Equals(other);
        public override int GetHashCode() => _ticks.GetHashCode();
    }
}
