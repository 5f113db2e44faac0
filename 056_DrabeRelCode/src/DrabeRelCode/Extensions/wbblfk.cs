/*
 * Turns JSON-style text into a tree of wbblff nodes in one left-to-right pass. hvxspz reads each
 * character, opening wbblfi nodes on braces and wbblfh nodes on brackets, collecting bare text in
 * a StringBuilder and handing quoted runs to ReadString. A stack holds enclosing containers so
 * that closing marks can return to them, while the current node receives finished values built by
 * ConvertValue. Property tvmyew keeps the largest stack size seen and is never reset, so on a
 * reused instance it holds the maximum over all calls. Malformed input raises wbblfj with the
 * character position where parsing stopped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Parses JSON-style text into a tree of nodes.
    /// </summary>
    internal sealed class wbblfk
    {

        /// <summary>
        /// Backing field for tvmyew; starts at 0 and only grows during parsing.
        /// </summary>
        private int maxDepth;

        public wbblfk()
        {
        }

        /// <summary>
        /// Deepest nesting level reached while parsing.
        /// </summary>
        public int tvmyew
        {
            get
            {
                return maxDepth;
            }

            set
            {
                maxDepth = value;
            }
        }

        /// <param name="text">text to parse</param>
        /// <returns>the root node of the parsed data</returns>
        public wbblff hvxspz(string text)
        {
            // True when the latest token came from a quoted string, so ConvertValue returns it as
            // text instead of trying numbers or booleans; bare characters reset it to false.
            bool isString = false;
            // A '{' pushes the new object itself, but a nested '[' pushes the node it was added
            // to, so closing marks pop back to the parent.
            Stack<wbblff> stack = new Stack<wbblff>();
            StringBuilder token = new StringBuilder();
            // Node that receives the next value; null until the first brace or bracket, and it is
            // what the method returns.
            wbblff current = null;
            // Declared outside the loop so the check after the loop can report the final position,
            // which equals text.Length there.
            int position;

            for (position = 0; position < text.Length; position++)
            {
                char ch = text[position];
                // Whitespace outside quotes is dropped entirely, so bare text such as 1 2 collects
                // as "12"; whitespace inside quotes survives because ReadString consumes it.
                if (char.IsWhiteSpace(ch))
                {
                    continue;
                }

                switch (ch)
                {
                    case '{':
                        wbblfi obj = new wbblfi();
                        stack.Push(obj);
                        if (current != null)
                        {
                            // An object may not be added under a node whose pwplls flag is set.
                            if (current.pwplls)
                            {
                                throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 61166), wbbqdx.ivdtqr(1132)), position);
                            }

                            current.Add(obj);
                        }

                        token.Length = 0;
                        current = obj;
                        // Depth is the stack size after the push; two opening braces in a row give
                        // 2.
                        if (stack.Count > tvmyew)
                        {
                            tvmyew = stack.Count;
                        }

                        break;

                    case '[':
                        wbblfh array = new wbblfh();
                        // Nested arrays push their parent, a top-level array pushes itself, and an
                        // array with no current node while the stack is non-empty is rejected.
                        if (current != null)
                        {
                            current.Add(array);
                            stack.Push(current);
                        }
                        else if (stack.Count == 0)
                        {
                            stack.Push(array);
                        }
                        else
                        {
                            throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 61156), wbbqdx.ivdtqr(1090)), position);
                        }

                        token.Length = 0;
                        current = array;
                        if (stack.Count > tvmyew)
                        {
                            tvmyew = stack.Count;
                        }

                        break;

                    case '}':
                        if (stack.Count == 0)
                        {
                            throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 58608), wbbqdx.ivdtqr(1133)), position);
                        }

                        // Pending bare text becomes the value of a pair that is current; pending
                        // text under any other node, or a pair still without a value, is an error.
                        wbblfg property = current as wbblfg;
                        if (token.Length != 0)
                        {
                            if (property != null)
                            {
                                property.esnuyc = ConvertValue(token, isString);
                            }
                            else
                            {
                                throw new wbblfj(string.Format(wbblpp.rdcboz(wbbqea.ivdtrb("", 60762), wbbqdx.ivdtqr(1134)), token), position);
                            }
                        }
                        else if (property != null && property.esnuyc == null)
                        {
                            throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 58395), wbbqdx.ivdtqr(1135)), position);
                        }

                        // The popped entry must be an object, otherwise the closing brace does not
                        // match.
                        current = stack.Pop() as wbblfi;
                        if (current == null)
                        {
                            throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 61166), wbbqdx.ivdtqr(1132)), position);
                        }

                        token.Length = 0;
                        break;

                    case ']':
                        if (stack.Count == 0)
                        {
                            throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 58608), wbbqdx.ivdtqr(1133)));
                        }

                        // Pending bare text is added as the array's last element; under any other
                        // current node it is discarded when the token is cleared.
                        if (current is wbblfh && token.Length != 0)
                        {
                            current.Add(ConvertValue(token, isString));
                        }

                        // Returns to the pushed parent; for a top-level array this pops the array
                        // itself and leaves it current, so it becomes the result.
                        current = stack.Pop();
                        token.Length = 0;
                        break;

                    case ':':
                        // A property name must be a non-empty quoted token: "a":1 passes, a:1
                        // fails because the default case cleared isString.
                        if (token.Length == 0)
                        {
                            throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 61156), wbbqdx.ivdtqr(1090)), position);
                        }

                        if (!isString)
                        {
                            throw new wbblfj(string.Format(wbblpp.rdcboz(wbbqea.ivdtrb("", 58339), wbbqdx.ivdtqr(1136)), token), position);
                        }

                        string name = token.ToString();
                        token.Length = 0;
                        // The pair starts with a null value and becomes current, so the next value
                        // read fills it.
                        wbblfg pair = new wbblfg(name, null);
                        wbblfi owner = current as wbblfi;
                        if (owner == null)
                        {
                            throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 58591), wbbqdx.ivdtqr(1137)), position);
                        }

                        owner.Add(pair);
                        current = pair;
                        break;

                    case '"':
                        isString = true;
                        // ReadString appends the decoded text to token and returns the closing
                        // quote's index; the loop increment then steps past that quote.
                        position = ReadString(token, position, text);
                        if (current == null)
                        {
                            break;
                        }

                        // When either flag on current is set the string is added at once;
                        // otherwise it stays in token, for instance as a name awaiting ':'.
                        if (current.nkcbuo || current.nkcbup)
                        {
                            current.Add(ConvertValue(token, isString));
                            token.Length = 0;
                        }

                        // Peek throws InvalidOperationException if the stack is empty at this
                        // point.
                        if (!current.nkcbuo)
                        {
                            current = stack.Peek();
                        }

                        break;

                    case ',':
                        bool moveUp = false;
                        // Bare text collected before the comma is converted and added to current
                        // before control moves.
                        if (token.Length > 0)
                        {
                            if (current == null || current.pwplls)
                            {
                                throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 62586), wbbqdx.ivdtqr(1138)), position);
                            }

                            current.Add(ConvertValue(token, isString));
                            token.Length = 0;
                        }

                        // Unless current.nkcbuo is set, control returns to the stack top so the
                        // next entry lands in the enclosing container.
                        if (!current.nkcbuo)
                        {
                            moveUp = true;
                        }

                        if (!moveUp)
                        {
                            break;
                        }

                        if (stack.Count == 0)
                        {
                            throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 57499), wbbqdx.ivdtqr(1139)), position);
                        }

                        current = stack.Peek();
                        break;

                    default:
                        token.Append(text[position]);
                        isString = false;
                        break;
                }
            }

            // Any unclosed brace or bracket leaves an entry on the stack.
            if (stack.Count != 0)
            {
                throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 62032), wbbqdx.ivdtqr(1140)), position);
            }

            // For empty or whitespace-only text nothing was opened, so this is null.
            return current;
        }

        /// <summary>
        /// Converts the collected text into a value
        /// </summary>
        /// <param name="builder">The collected text.</param>
        /// <param name="isString">Whether the text was a quoted string.</param>
        /// <returns>A number, boolean or string depending on the text</returns>
        private static object ConvertValue(StringBuilder builder, bool isString)
        {
            string collected = builder.ToString();
            if (isString)
            {
                return collected;
            }

            // Order matters: "42" gives int 42, "3000000000" exceeds int.MaxValue and becomes
            // long, "1.5" becomes double, "true" becomes bool.
            if (int.TryParse(collected, out int intValue))
            {
                return intValue;
            }

            if (long.TryParse(collected, out long longValue))
            {
                return longValue;
            }

            // No culture is passed, so the current culture's number format decides which decimal
            // separator is accepted.
            if (double.TryParse(collected, out double doubleValue))
            {
                return doubleValue;
            }

            // bool.TryParse ignores case, so "True" and "FALSE" also convert.
            if (bool.TryParse(collected, out bool boolValue))
            {
                return boolValue;
            }

            // Text matching none of the formats, such as null, is kept as a plain string.
            return collected;
        }

        /// <summary>
        /// Reads a quoted string, resolving escape sequences.
        /// </summary>
        /// <returns>The index of the closing quote</returns>
        private static int ReadString(StringBuilder builder, int startIndex, string text)
        {
            // Starts just after the opening quote, which the caller's position points at.
            int position = startIndex + 1;
            while (position < text.Length)
            {
                char current = text[position];
                if (current == '\\')
                {
                    // Moves onto the escaped character; a backslash as the last character of text
                    // makes the indexer throw IndexOutOfRangeException.
                    current = text[++position];
                    switch (current)
                    {
                        case '\\':
                        case '"':
                        case '/':
                            builder.Append(current);
                            break;

                        case 'b':
                            builder.Append('\b');
                            break;

                        case 'f':
                            builder.Append('\f');
                            break;

                        case 'n':
                            builder.Append('\n');
                            break;

                        case 'r':
                            builder.Append('\r');
                            break;

                        case 't':
                            builder.Append('\t');
                            break;

                        case 'u':
                            // Reads four hex digits after 'u', for example "0041" gives code 65;
                            // position += 4 lands on the last digit and the loop's increment moves
                            // past it. Fewer than four remaining characters make Substring throw
                            // ArgumentOutOfRangeException, and non-hex digits make int.Parse throw
                            // FormatException.
                            string hex = text.Substring(position + 1, 4);
                            position += 4;
                            builder.Append((char)int.Parse(hex, NumberStyles.HexNumber));
                            break;

                        default:
                            // An unknown escape is kept as written, so \q stays two characters.
                            builder.Append('\\');
                            builder.Append(current);
                            break;
                    }
                }
                else if (current == '"')
                {
                    // The closing quote itself is not appended.
                    return position;
                }
                else
                {
                    builder.Append(current);
                }

                position++;
            }

            // Reached only when no closing quote exists, with position equal to text.Length.
            throw new wbblfj(wbblpp.rdcboz(wbbqea.ivdtrb("", 60513), wbbqdx.ivdtqr(291)), position);
        }
    }
}
