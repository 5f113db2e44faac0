/*
 * Rewrites a decoded Code 39 string by replacing each valid shift-plus-letter pair with one
 * character and copying other characters unchanged, returning null when a pair cannot be decoded.
 */
#pragma warning disable
using System.Text;
using ZXing.QrCode.Internal;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Decodes Code 39 extended (full ASCII) text, where the shift characters
    /// $ (36), % (37), / (47) and + (43) combine with the following letter.
    /// </summary>
    internal static class Code39ExtendedDecoder
    {

        /// <summary>
        /// Walks the input with one index; a pair consumes two characters through the increment at
        /// the end of the shift branch plus the one at the end of the loop, while other characters
        /// consume one.
        /// </summary>
        internal static string DecodeExtended(string encoded)
        {
            var DecodedString = new StringBuilder(encoded.Length);

            var i = 0;
            while (i < encoded.Length)
            {
                char c = encoded[i];
                if (c == '%' || c == '/' || c == '$' || c == '+')
                {
                    // A shift character in the last position has no partner, so the whole string
                    // is rejected.
                    if (i + 1 >= encoded.Length) {
                        return null;
                    }
                    char next = encoded[i + 1];
                    char decodedChar = '\0';
                    switch (c)
                    {
                        case '+' :
                            if (next >= 'A' && next <= 'Z')
                            {
                                // Adding 32 gives lower case: +H becomes h.
                                decodedChar = (char)(next + 32);
                            }
                            else
                            {
                                return null;
                            }
                            break;
                        case '$':
                            if (next >= 'A' && next <= 'Z')
                            {
                                // Subtracting '@' (64) gives control codes 1 to 26: $A is 1 and $M
                                // is 13.
                                decodedChar = (char)(next - '@');
                            }
                            else
                            {
                                return null;
                            }
                            break;
                        // The % ranges: A to E minus 38 give 27 to 31, F to J minus 11 give ';' to
                        // '?', K to O plus 16 give '[' to '_', and P to T plus 43 give '{' to 127.
                        case '%' when next >= 'A' && next <= 'E':
                            decodedChar = (char)(next - '&');
                            break;
                        case '%' when next >= 'F' && next <= 'J':
                            decodedChar = (char)(next - 11);
                            break;
                        case '%' when next >= 'K' && next <= 'O':
                            decodedChar = (char)(next + 16);
                            break;
                        case '%' when next >= 'P' && next <= 'T':
                            decodedChar = (char)(next + '+');
                            break;
                        case '%' when next == 'U':
                            decodedChar = '\0';
                            break;
                        case '%' when next == 'V':
                            decodedChar = '@';
                            break;
                        case '%' when next == 'W':
                            decodedChar = '`';
                            break;
                        case '%' when next == 'X' || next == 'Y' || next == 'Z':
                            decodedChar = (char)127;
                            break;
                        // Any other letter after % fails the whole decode.
                        case '%':
                            return null;
                        // /A to /O minus 32 give '!' to '/'.
                        case '/' when next >= 'A' && next <= 'O':
                            decodedChar = (char)(next - 32);
                            break;
                        // Only '/' reaches here, since '+', '$' and '%' each have an unconditional
                        // case above. /Z gives ':', and any other follower leaves the slash as a
                        // literal, advancing one position so the follower is read on its own.
                        default:
                        {
                            if (next == 'Z')
                            {
                                decodedChar = ':';
                            }
                            else
                            {
                                DecodedString.Append(c);
                                i++;
                                continue;
                            }

                            break;
                        }
                    }

                    DecodedString.Append(decodedChar);
                    i++;
                }
                else
                {
                    DecodedString.Append(c);
                }

                i++;
            }

            return DecodedString.ToString();
        }
    }





}
