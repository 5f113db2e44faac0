// Stand-in for ArgumentException.ThrowIfNullOrEmpty (.NET 7+), missing from .NET Framework 4.8:
// a static extension member, so the callers stay as written.
using System.Runtime.CompilerServices;

namespace System
{
    public static class ArgumentExceptionCompat
    {
        extension(ArgumentException)
        {
            public static void ThrowIfNullOrEmpty(string argument, [CallerArgumentExpression(nameof(argument))] string paramName = null)
            {
                if (argument is null)
                    throw new ArgumentNullException(paramName);
                if (argument.Length == 0)
                    throw new ArgumentException("The value cannot be an empty string.", paramName);
            }
        }
    }
}
