/*
 * Builds regular expressions from file-style wildcards, where * matches any run of characters and
 * ? matches one, anchored so the whole input must match.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class WildcardRegex : System.Text.RegularExpressions.Regex
    {
        public static string WildcardToPattern(string wildcard)
        {
            // Escape turns * and ? into \* and \?, which are then swapped for .* and .; for
            // example, *.txt becomes ^.*\.txt$.
            return "^"
                   + System.Text.RegularExpressions.Regex.Escape(wildcard).Replace("\\*", ".*").Replace(
                       "\\?", ".")
                   + "$";
        }

        public static bool IsLiteralPattern(string pattern)
        {
            // True when the text holds neither ? nor *, so it contains no wildcard characters.
            return pattern.IndexOfAny("?*".ToCharArray()) == -1;
        }

        public WildcardRegex(string wildcard)
            : base(WildcardToPattern(wildcard))
        {
        }

        /// <summary>
        /// The options, such as IgnoreCase, apply to the converted pattern.
        /// </summary>
        public WildcardRegex(string wildcard, System.Text.RegularExpressions.RegexOptions options)
            : base(
                WildcardToPattern(wildcard), options)
        {
        }
    }
}
