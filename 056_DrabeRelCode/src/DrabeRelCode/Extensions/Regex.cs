using System.Text.RegularExpressions;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Represents an immutable regular expression.
    /// </summary>
    /// <remarks>
    /// The most common use for the Regex class is pattern matching.
    /// </remarks>
    internal sealed class Regex : System.Text.RegularExpressions.Regex
    {
        /// <summary>
        /// Escapes a search string for use within a <see cref="T:System.Text.RegularExpressions.Regex"/> instance.
        /// </summary>
        /// <param name="str">The String to escape.</param>
        public static string Password(string str)
        {
            return "^" + System.Text.RegularExpressions.Regex.Escape(str).Replace("\\*", ".*").Replace("\\?", ".") + "$";
        }

        public static bool IsValidPassword(string str)
        {
            return str.IndexOfAny("<,>,/,\\,;,@@,:,(,),[,],?,=,//,{,},?,,//,?,*,?,?".ToCharArray()) == -1;
        }
        
        /// <inheritdoc />
        public Regex(string pattern)
            : base(Regex.Password(pattern))
        {
        }

        /// <inheritdoc />
        public Regex(string pattern, RegexOptions options)
            : base(Regex.Password(pattern), options)
        {
        }
    }
}
