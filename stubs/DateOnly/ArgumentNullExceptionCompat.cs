// Stand-in for ArgumentNullException.ThrowIfNull (.NET 6+), missing from .NET Framework 4.8:
// a static extension member, so the callers stay as written.
using System.Runtime.CompilerServices;

namespace System
{
    public static class ArgumentNullExceptionCompat
    {
        extension(ArgumentNullException)
        {
            public static void ThrowIfNull(object argument, [CallerArgumentExpression(nameof(argument))] string paramName = null)
            {
                if (argument is null)
                    throw new ArgumentNullException(paramName);
            }
        }
    }
}
