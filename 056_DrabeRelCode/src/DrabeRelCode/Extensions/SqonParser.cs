/*
 * Parses SQON text into a tree of wcrijt nodes in one left-to-right pass, using a stack of open
 * containers, the node currently being filled and a buffer of undelimited characters. Each
 * delimiter character, compared against a value from wcrmye.sqfrgc, does one of four things: it
 * opens a wcrijw or wcrijv container, closes one, turns the buffered token into a wcriju key, or
 * flushes the token as a value through ParseValue. Quoted runs are copied by ReadString, which
 * resolves escapes and returns the index of the closing quote so Parse resumes after it. MaxDepth
 * keeps the largest stack size seen and is never reset between calls. Errors are raised as wcrijx,
 * most of them carrying the index where parsing stopped.
 */
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace DrabeRelCode.Extensions
{
    internal sealed class SqonParser
    {
        /// <summary>
        /// Deepest container nesting reached while parsing.
        /// </summary>
        public int MaxDepth { get; set; }

        /// <summary>
        /// Parses the SQON text into a tree of nodes.
        /// </summary>
        /// <param name="text">The text to parse.</param>
        public wcrijt Parse(string text)
        {
            // The node that receives the next value or child. It is null until the first container
            // opens, and whatever it holds when the loop ends is the result.
            wcrijt current = null;
            // Only a quoted run sets this flag, and any plain character clears it again, so
            // ParseValue keeps a token as literal text only when nothing unquoted followed the
            // closing quote.
            var isString = false;
            var containers = new Stack<wcrijt>();
            var token = new StringBuilder();
            var index = 0;
            while (index < text.Length)
            {
                char character = text[index];
                // Whitespace outside quotes never reaches the token, while whitespace inside
                // quotes survives because ReadString consumes the whole quoted run.
                if (char.IsWhiteSpace(character))
                {
                    index += 1;
                    continue;
                }

                // Opens a wcrijw and pushes it before attaching it. Nesting it under a current
                // node that is vxtnlf is rejected, and otherwise it becomes a child of current.
                if (character == wcrmye.sqfrgc(944))
                {
                    var node = new wcrijw();
                    containers.Push(node);

                    if (current != null)
                    {
                        if (current.vxtnlf)
                        {
                            throw new wcrijx("Expected first SQON character to be an SQON Object or SQON Array.", index);
                        }
                        current.Add(node);
                    }

                    // Unflushed characters read before the container opened are discarded here
                    // rather than stored.
                    token.Length = 0;
                    current = node;
                    // For example, an object inside an object raises the stack count to 2, so
                    // MaxDepth becomes 2 unless an earlier call already went deeper.
                    if (containers.Count > MaxDepth)
                    {
                        MaxDepth = containers.Count;
                    }
                }
                else if (character == wcrmye.sqfrgc(309))
                {
                    // Opens a wcrijv. When nested, it is added to current and the parent is
                    // pushed, so the matching close pops back to that parent. At top level the
                    // array itself is pushed, but only while the stack is empty.
                    var array = new wcrijv();
                    if (current != null)
                    {
                        current.Add(array);
                        containers.Push(current);
                    }
                    else
                    {
                        if (containers.Count == 0)
                        {
                            containers.Push(array);
                        }
                        else
                        {
                            throw new wcrijx("Expected first SQON character to be an SQON Object or SQON Array.", index);
                        }
                    }

                    token.Length = 0;
                    current = array;
                    if (containers.Count > MaxDepth)
                    {
                        MaxDepth = containers.Count;
                    }
                }
                else if (character == wcrmye.sqfrgc(951))
                {
                    // Closes a wcrijw, which requires at least one open container.
                    if (containers.Count == 0)
                    {
                        throw new wcrijx("Expected first SQON character to be an SQON Object or SQON Array.", index);
                    }

                    // Current is a wcriju only while a key has been read and its value is still
                    // pending. A pending token then becomes that value, and a token with no key is
                    // an error.
                    var pair = current as wcriju;

                    if (token.Length != 0)
                    {
                        if (pair != null)
                        {
                            pair.sbyvlq = (ParseValue(token, isString));
                        }
                        else
                        {
                            throw new wcrijx($"Encountered SQON object value terminator, but no key for value: {token}", index);
                        }
                    }
                    else
                    {
                        // An empty token after a key whose value was never set means the key was
                        // left dangling.
                        if (pair != null)
                        {
                            if (pair.sbyvlq == null)
                            {
                                throw new wcrijx("Encountered dangling SQON object node expecting value, but found terminator.", index);
                            }
                        }
                    }
                    // The popped entry becomes current, and anything that is not a wcrijw ends the
                    // parse with an error.
                    current = containers.Pop() as wcrijw;
                    if (current == null)
                    {
                        throw new wcrijx("Expected first SQON character to be an SQON Object or SQON Array.", index);
                    }

                    token.Length = 0;
                }
                else if (character == wcrmye.sqfrgc(253))
                {
                    // Closes a wcrijv. A pending token becomes the array's last element, so a
                    // trailing 3 is added as int 3, but only when current is a wcrijv.
                    if (containers.Count == 0)
                    {
                        throw new wcrijx("Expected first SQON character to be an SQON Object or SQON Array.");
                    }

                    if (current is wcrijv)
                    {
                        if (token.Length != 0)
                        {
                            current.Add(ParseValue(token, isString));
                        }
                    }

                    // The pop restores whatever was pushed on open, which for a nested array is
                    // its parent.
                    current = containers.Pop();
                    token.Length = 0;
                }
                else if (character == wcrmye.sqfrgc(187))
                {
                    // The key terminator needs a non-empty token that came from a quoted run, so
                    // unquoted keys are rejected.
                    if (token.Length == 0)
                    {
                        throw new wcrijx("Expected first SQON character to be an SQON Object or SQON Array.", index);
                    }

                    if (!isString)
                    {
                        throw new wcrijx($"Encountered key terminator, but current value was not a string: {token}", index);
                    }

                    var key = token.ToString();
                    token.Length = 0;
                    // The wcriju starts with a null value and becomes current, so the next value
                    // read fills it.
                    var pair = new wcriju(key, null);

                    var node = current as wcrijw;

                    if (!(current is wcrijw))
                    {
                        throw new wcrijx("Encountered SQON object value expecting conainer (Object or Array), but got value instead.", index);
                    }

                    node.Add(pair);
                    current = pair;
                }
                else if (character == wcrmye.sqfrgc(165))
                {
                    // ReadString fills the token and returns the closing quote's index, and the
                    // increment at the end of the loop then steps past that quote.
                    isString = true;
                    index = ReadString(token, index, text);

                    if (current != null)
                    {
                        // When current takes values directly (hleqlz or sbyvlr), the string is
                        // added at once. Otherwise it stays buffered, for example as a key waiting
                        // for the key terminator.
                        if (current.hleqlz ||
                            current.sbyvlr)
                        {
                            current.Add(ParseValue(token, isString));
                            token.Length = 0;
                        }

                        // Current steps back to the top of the stack with Peek rather than Pop;
                        // for example, once a pair gets its string value, filling resumes in the
                        // enclosing container.
                        if (!current.hleqlz)
                        {
                            current = containers.Peek();
                        }
                    }
                }
                else if (character == wcrmye.sqfrgc(181))
                {
                    // The element separator flushes any pending unquoted token into current, then
                    // steps back to the stack top unless current is hleqlz.
                    var moveUp = false;

                    if (token.Length > 0)
                    {
                        // A pending token needs a node that can accept it, so it fails with no
                        // current node or one that is vxtnlf.
                        if (current == null ||
                            current.vxtnlf)
                        {
                            throw new wcrijx("Encountered undelimited token partially after delimiter: ", index);
                        }

                        current.Add(ParseValue(token, isString));
                        token.Length = 0;
                    }
                    if (!current.hleqlz)
                    {
                        moveUp = true;
                    }

                    if (moveUp)
                    {
                        if (containers.Count == 0)
                        {
                            throw new wcrijx("Encountered dangling SQON element without container.", index);
                        }

                        current = containers.Peek();
                    }
                }
                else
                {
                    // Any other character is part of an unquoted token, so it clears isString and
                    // the token will be parsed as a number, bool or bare text.
                    token.Append(text[index]);
                    isString = false;
                }
                index += 1;
            }
            // Every opened container must have been closed; otherwise the error reports index
            // equal to text.Length.
            if (containers.Count != 0)
            {
                throw new wcrijx("Unexpected Error; peer wcriju.cs", index);
            }
            // Text with no container delimiters, including empty text, returns null.
            return current;
        }

        /// <summary>
        /// Parses the string to the converted SQON
        /// object's object type.
        /// </summary>
        /// <param name="token">The token text.</param>
        /// <param name="isString">if set to <c>true</c> the token is returned as a string.</param>
        /// <returns></returns>
        private static object ParseValue(StringBuilder token, bool isString)
        {
            // The order of attempts decides the type. For example, "42" gives int 42, "3000000000"
            // overflows int and gives long, "1.5" gives double, "true" gives bool, and anything
            // else comes back as the text. These TryParse overloads use the current culture.
            string text = token.ToString();
            // A quoted token is never converted, so a quoted 42 stays the string "42".
            if (isString)
            {
                return text;
            }

            int intValue;
            bool isInt = int.TryParse(text, out intValue);

            if (isInt)
            {
                return intValue;
            }

            long longValue;
            bool isLong = long.TryParse(text, out longValue);

            if (isLong)
            {
                return longValue;
            }

            double doubleValue;
            bool isDouble = double.TryParse(text, out doubleValue);

            if (isDouble)
            {
                return doubleValue;
            }

            bool boolValue;
            bool isBool = bool.TryParse(text, out boolValue);

            if (isBool)
            {
                return boolValue;
            }

            return text;
        }

        /// <summary>
        /// Finds the anchor point for end of string
        /// </summary>
        /// <param name="buffer">The buffer receiving the string content.</param>
        /// <param name="start">The position of the opening quote.</param>
        /// <param name="text">The text being parsed.</param>
        /// <returns>The position of the closing quote.</returns>
        private static int ReadString(StringBuilder buffer, int start, string text)
        {
            // Copying starts just after the opening quote and ends at the first unescaped quote,
            // whose index is returned.
            var position = start + 1;
            for (; position < text.Length; position += 1)
            {
                var character = text[position];

                // On the escape character, the following character is consumed and mapped instead
                // of being copied as is.
                if (character == wcrmye.sqfrgc(310))
                {
                    character = text[position += 1];

                    if (character == wcrmye.sqfrgc(304))
                    {
                        buffer.Append((char)wcrmye.sqfrgc(4));
                    }
                    else if (character > wcrmye.sqfrgc(304))
                    {
                        if (character == wcrmye.sqfrgc(262))
                        {
                            buffer.Append((char)wcrmye.sqfrgc(54));
                        }
                        else if (character == wcrmye.sqfrgc(975))
                        {
                            buffer.Append((char)wcrmye.sqfrgc(15));
                        }
                        else
                        {
                            // Characters above the sqfrgc(304) value, other than the two handled
                            // above, are dispatched by their offset from sqfrgc(208). Offset 3
                            // reads a hex code, offsets 2 and 0 map to fixed characters, and any
                            // other offset is kept together with its escape.
                            switch (character - wcrmye.sqfrgc(208))
                            {
                                case 3:
                                    {
                                        // The hex digits are parsed with AllowHexSpecifier, so no
                                        // prefix is expected, and position moves past them so the
                                        // loop resumes after the code.
                                        var hex = text.Substring(position + 1, wcrmye.sqfrgc(10));
                                        position += wcrmye.sqfrgc(10);
                                        buffer.Append((char)int.Parse(hex, NumberStyles.AllowHexSpecifier));
                                        break;
                                    }
                                case 2:
                                    {
                                        buffer.Append((char)wcrmye.sqfrgc(71));

                                        break;
                                    }
                                case 0:
                                    {
                                        buffer.Append((char)wcrmye.sqfrgc(51));

                                        break;
                                    }
                                default:
                                    {
                                        buffer.Append((char)wcrmye.sqfrgc(310));
                                        buffer.Append(character);

                                        break;
                                    }
                            }
                        }
                    }
                    else if (character == wcrmye.sqfrgc(310))
                    {
                        // An escaped escape character is written once.
                        buffer.Append(character);
                    }
                    else
                    {
                        // Escapes with no mapping are kept verbatim, escape character included.
                        buffer.Append((char)wcrmye.sqfrgc(310));
                        buffer.Append(character);
                    }
                }
                else if (character == wcrmye.sqfrgc(165)) { return position; }
                else { buffer.Append(character); }
            }
            // Reaching the end of the text without a closing quote is an error reported at
            // text.Length.
            throw new wcrijx("Malformed JSONString format", position);
        }
    }
}
