// Stand-in for nint.Zero (numeric IntPtr, .NET 7), which C# doesn't offer on nint for .NET
// Framework 4.8: the zero handle, IntPtr.Zero.
namespace System
{
    public static class IntPtrCompat
    {
        extension(nint)
        {
            public static nint Zero => IntPtr.Zero;
        }
    }
}
