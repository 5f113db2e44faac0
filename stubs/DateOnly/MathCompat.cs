// Stand-in for Math.Clamp (.NET Core 2.0+), missing from .NET Framework 4.8: a static extension
// member, so the callers stay as written.
namespace System
{
    public static class MathCompat
    {
        extension(Math)
        {
            public static int Clamp(int value, int min, int max)
            {
                if (min > max)
                    throw new ArgumentException($"'{min}' cannot be greater than {max}.");
                return value < min ? min : value > max ? max : value;
            }
        }
    }
}
