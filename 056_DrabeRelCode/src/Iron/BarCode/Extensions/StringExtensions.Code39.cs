/*
 * Turns extended Code 39 text back into plain characters in one left-to-right pass with a
 * StringBuilder. A valid escape pair consumes two input characters and produces one output
 * character; any other character is copied through unchanged.
 */
using System.Text;

namespace Iron.BarCode.Extensions
{
    internal static class StringExtensions
    {
        /// <summary>
        /// Decode the full ASCII escape sequences (+, $, % or / followed by a letter) of an extended Code 39 text
        /// </summary>
        /// <returns>Decoded string, or null when an escape sequence is invalid</returns>
        internal static string Unescape(this string input)
        {
            // Calling this on a null string throws NullReferenceException here. The method returns
            // null only for a malformed escape.
            var length = input.Length;
            // The capacity equals the input length because each escape pair shrinks to one
            // character, so the output is never longer than the input.
            var stringBuilder = new StringBuilder(length);

            for (int i = 0; i < length; i++)
            {
                char sigma = input[i];
                if (sigma == '+' || sigma == '$' || sigma == '%' || sigma == '/')
                {

                    // An escape character in the last position has no letter to pair with, so the
                    // whole result is null rather than a partial string.
                    if ((i + 1) >= input.Length)
                    {
                        return null; // ParseError
                    }

                    char sigmaNext = input[i + 1];
                    char value = (char)0;

                    switch (sigma)
                    {
                        case '+':
                            // Gives lowercase letters: 'A' (65) + 32 gives 'a' (97).
                            if (sigmaNext >= 'A' && sigmaNext <= 'Z') { value = (char)(sigmaNext + 32); }
                            else { return null; }
                            break;
                        case '$':
                            // Gives control characters: 'A' - 64 gives 1, and 'Z' gives 26.
                            if (sigmaNext >= 'A' && sigmaNext <= 'Z') { value = (char)(sigmaNext - 64); }
                            else { return null; }
                            break;
                        case '%':
                            // 'A' to 'E' minus 38 give 27 to 31; 'F' (70) - 11 gives ';' (59); 'K'
                            // (75) + 16 gives '[' (91); 'P' (80) + 43 gives '{' (123). 'T' + 43
                            // and 'X' to 'Z' all give 127, and '%U' appends a real NUL character.
                            if (sigmaNext >= 'A' && sigmaNext <= 'E') { value = (char)(sigmaNext - 38); }
                            else if (sigmaNext >= 'F' && sigmaNext <= 'J') { value = (char)(sigmaNext - 11); }
                            else if (sigmaNext >= 'K' && sigmaNext <= 'O') { value = (char)(sigmaNext + 16); }
                            else if (sigmaNext >= 'P' && sigmaNext <= 'T') { value = (char)(sigmaNext + 43); }
                            else if (sigmaNext == 'U') { value = (char)0; }
                            else if (sigmaNext == 'V') { value = '@'; }
                            else if (sigmaNext == 'W') { value = '`'; }
                            else if (sigmaNext == 'X' || sigmaNext == 'Y' || sigmaNext == 'Z') { value = (char)127; }
                            else { return null; }
                            break;
                        case '/':
                            // 'A' (65) - 32 gives '!' (33), through 'O', which gives '/' (47).
                            if (sigmaNext >= 'A' && sigmaNext <= 'O') { value = (char)(sigmaNext - 32); }
                            else if (sigmaNext == 'Z') { value = ':'; }
                            else
                            {
                                // Unlike the other escapes, an unknown letter after '/' is not an
                                // error. The slash is kept and the next character is read normally
                                // on the following iteration, so "/1" stays "/1".
                                stringBuilder.Append(sigma);
                                continue;
                            }
                            break;
                    }
                    stringBuilder.Append(value);
                    // Together with the loop's own increment, this skips the letter that was just
                    // decoded.
                    i += 1;
                }
                else
                {
                    stringBuilder.Append(sigma);
                }
            }
            return stringBuilder.ToString();
        }
    }
}
