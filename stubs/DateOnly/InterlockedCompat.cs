// Stand-in for Interlocked.Read(in long) (.NET 7+ takes the location by in; .NET Framework 4.8
// by ref).
namespace System.Threading
{
    public static class InterlockedCompat
    {
        extension(Interlocked)
        {
            public static long Read(in long location) => Interlocked.CompareExchange(ref Unsafe(in location), 0, 0);
        }

        private static ref long Unsafe(in long location) => ref System.Runtime.CompilerServices.Unsafe.AsRef(in location);
    }
}
