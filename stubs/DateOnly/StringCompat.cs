// Stand-in for string.Join with a char separator (.NET Core 2.0), string.Split with a string separator
// (.NET Core 2.0) and string.ReplaceLineEndings (.NET 6), missing from .NET Framework 4.8.
using System.Collections.Generic;

namespace System
{
    public static class StringCompat
    {
        extension(string)
        {
            public static string Join(char separator, IEnumerable<string> values) => string.Join(separator.ToString(), values);
        }

        extension(string text)
        {
            public string[] Split(string separator, StringSplitOptions options = StringSplitOptions.None) => text.Split(new[] { separator }, options);

            /// <summary>Replaces each line ending (CR LF, CR, LF, NEL, LS, PS, FF) with the given text.</summary>
            public string ReplaceLineEndings(string replacementText) =>
                Text.RegularExpressions.Regex.Replace(text, "\r\n|[\r\n\f\u0085\u2028\u2029]", replacementText.Replace("$", "$$"));
        }
    }
}
