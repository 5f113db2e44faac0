// Stand-in for Environment.TickCount64 (.NET Core 3.0+), missing from .NET Framework 4.8: the
// milliseconds since the system started, read from the high-resolution Stopwatch.
using System.Diagnostics;

namespace System
{
    public static class EnvironmentCompat
    {
        extension(Environment)
        {
            public static long TickCount64 => Stopwatch.GetTimestamp() * 1000 / Stopwatch.Frequency;
        }
    }
}
