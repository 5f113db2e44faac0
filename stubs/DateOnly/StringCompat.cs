// Stand-in for string.Join with a char separator (.NET Core 2.0), missing from .NET Framework 4.8.
using System.Collections.Generic;

namespace System
{
    public static class StringCompat
    {
        extension(string)
        {
            public static string Join(char separator, IEnumerable<string> values) => string.Join(separator.ToString(), values);
        }
    }
}
