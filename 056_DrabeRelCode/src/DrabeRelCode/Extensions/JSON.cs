/*
 * Parses JSON text into a tree of JObject, JArray and JProperty nodes in a single pass over the
 * characters. Parse keeps a cursor node (current) and a stack of enclosing nodes, and acts on each
 * structural character. Quoted text is read by ConsumeString. Unquoted runs build up in a shared
 * StringBuilder until a delimiter turns them into a typed value through StringToValue. The
 * isString flag records whether the buffered text came from quotes, which decides both whether a
 * key is valid and how a value is typed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class JSON
    {
        private int _maxDepht;
        /// <summary>
        /// Parse only ever raises this and never resets it, so one instance keeps the highest stack
        /// count seen across all its Parse calls.
        /// </summary>
        public int MaxDepth
        {
            get { return _maxDepht; }
            set { _maxDepht = value; }
        }

        /// <summary>
        /// Trace for {"a":[1,2]}: '{' pushes O; "a" stays in sb; ':' adds property P to O; '[' adds
        /// A to P and pushes P; 1 and 2 go into A; ']' pops P; '}' pops O, which is returned.
        /// </summary>
        public JPropertyOrItem Parse(string text)
        {
            JPropertyOrItem current = null;
            // Holds each open object itself, but for a nested array it holds the node that
            // received the array, so that ']' can pop back to that parent. A root array is pushed
            // itself.
            Stack<JPropertyOrItem> containerStack = new Stack<JPropertyOrItem>();
            StringBuilder sb = new StringBuilder();
            // True when the last token was quoted; any unquoted character appended to sb resets it
            // to false.
            bool isString = false;

            int index;
            for (index = 0; index < text.Length; index++)
            {
                char currentChar = text[index];

                if (char.IsWhiteSpace(currentChar))
                    continue;

                switch (currentChar)
                {
                    case '{':
                        var kvc = new JObject();
                        containerStack.Push(kvc);

                        // An object may only appear directly inside an array or as a property's
                        // value; a '{' straight inside an object, with no key, is rejected.
                        if (current != null)
                        {
                            if (current.IsObject)
                            {
                                throw new FormatException("No JObject container created.", index);
                            }

                            current.Add(kvc);
                        }

                        sb.Length = 0;
                        current = kvc;
                        // The depth counts stack entries, so for nested arrays it counts the
                        // parents pushed rather than the arrays themselves.
                        if (containerStack.Count > MaxDepth)
                        {
                            MaxDepth = containerStack.Count;
                        }
                        break;
                    case '}':
                        if (containerStack.Count == 0)
                        {
                            throw new FormatException("No Container created.", index);
                        }

                        var property = current as JProperty;
                        // A pending unquoted value such as 5 in {"k":5} is assigned straight to
                        // the property, because no ',' came to add it.
                        if (sb.Length != 0)
                        {
                            if (property == null)
                            {
                                throw new FormatException(string.Format("No key created for value: \"{0}\"", sb), index);
                            }

                            property.Value = StringToValue(sb, isString);
                        }
                        else if (property != null && property.Value == null)
                        {
                            throw new FormatException("No value set for key", index);
                        }

                        // The pop returns the object being closed, not its parent, so current
                        // stays on it until a following ',' moves up via Peek. For the top-level
                        // object this is the node Parse returns.
                        current = containerStack.Pop() as JObject;
                        if (current == null)
                        {
                            throw new FormatException("No JObject container created.", index);
                        }

                        sb.Length = 0;
                        break;
                    case '[':
                        var kvArray = new JArray();
                        // A nested array is attached to its parent at once. A root array is only
                        // allowed when nothing is open yet.
                        if (current != null)
                        {
                            current.Add(kvArray);
                            containerStack.Push(current);
                        }
                        else if (containerStack.Count == 0)
                        {
                            containerStack.Push(kvArray);
                        }
                        else
                        {
                            throw new FormatException("No Key value set", index);
                        }
                        sb.Length = 0;
                        current = kvArray;
                        if (containerStack.Count > MaxDepth)
                        {
                            MaxDepth = containerStack.Count;
                        }
                        break;
                    case ']':
                        if (containerStack.Count == 0)
                        {
                            throw new FormatException("No Container created.");
                        }

                        if (current is JArray)
                        {
                            // Flushes a trailing unquoted item such as the 2 in [1,2], since no
                            // ',' follows it.
                            if (sb.Length != 0)
                            {
                                current.Add(StringToValue(sb, isString));
                            }
                        }

                        // For a nested array this pops the parent pushed at '[', making it
                        // current. For a root array it pops the array itself.
                        current = containerStack.Pop();
                        sb.Length = 0;
                        break;
                    case ':':
                        // A quoted empty key also leaves sb empty, so it fails here too.
                        if (sb.Length == 0)
                        {
                            throw new FormatException("No Key value set", index);
                        }

                        if (!isString)
                        {
                            throw new FormatException(string.Format("Key is not a string: \"{0}\"", sb), index);
                        }

                        var key = sb.ToString();
                        sb.Length = 0;
                        var kvp = new JProperty(key, null);

                        if (!(current is JObject))
                        {
                            throw new FormatException("No container for JProperty created", index);
                        }

                        ((JObject)current).Add(kvp);
                        // Making the property current lets the next value token or container
                        // attach to it.
                        current = kvp;
                        break;
                    case '\u0022':
                        isString = true;
                        // ConsumeString returns the index of the closing quote, so the loop's
                        // increment resumes just after the string.
                        index = ConsumeString(sb, index, text);
                        if (current == null)
                        {
                            break;
                        }

                        // Only inside an array or after ':' is the string a value. Inside a bare
                        // object it is a key, and it stays in sb for ':' to use.
                        if (current.IsArray || current.IsProperty)
                        {
                            current.Add(StringToValue(sb, isString));
                            sb.Length = 0;
                        }

                        // After a property value this returns to the owning object on top of the
                        // stack. For a key, Peek yields the same object current already was.
                        if (!current.IsArray)
                        {
                            current = containerStack.Peek();
                        }
                        break;
                    case ',':
                        bool moveToParent = false;
                        // An unquoted value ends at ','. Text directly inside an object, with no
                        // key, is rejected.
                        if (sb.Length > 0)
                        {
                            if (current == null || current.IsObject)
                            {
                                throw new FormatException("No container for element created", index);
                            }

                            current.Add(StringToValue(sb, isString));
                            sb.Length = 0;
                        }

                        // Outside an array, ',' ends a property or a closed child object, so
                        // current returns to the innermost open container.
                        if (!current.IsArray)
                        {
                            moveToParent = true;
                        }

                        if (moveToParent)
                        {
                            if (containerStack.Count == 0)
                            {
                                throw new FormatException("No container created", index);
                            }

                            current = containerStack.Peek();
                        }
                        break;
                    default:
                        sb.Append(text[index]);
                        isString = false;
                        break;
                }
            }

            // Any unclosed '{' or '[' leaves entries on the stack.
            if (containerStack.Count != 0)
            {
                throw new FormatException("Only containers left", index);
            }

            return current;
        }

        /// <summary>
        /// Quoted text is always returned as a string. Otherwise, for example, "42" becomes int 42,
        /// "3000000000" becomes long, "1.5e3" becomes double 1500, "true" becomes bool, "null"
        /// becomes null, and anything else such as abc comes back as the raw string.
        /// </summary>
        private static object StringToValue(StringBuilder value, bool isString)
        {
            string s = value.ToString();

            if (isString)
            {
                return s;
            }

            int i;
            // Trying int before long keeps small numbers as int. The double parse uses the
            // invariant culture, so '.' is always the decimal separator.
            if (int.TryParse(s, out i))
            {
                return i;
            }

            long l;
            if (long.TryParse(s, out l))
            {
                return l;
            }
            double d;
            if (double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d))
            {
                return d;
            }
            bool b;
            if (bool.TryParse(s, out b))
            {
                return b;
            }

            if (s == "null")
            {
                return null;
            }

            return s;
        }

        /// <summary>
        /// Starts at the opening quote and appends the unescaped contents to sb. It returns the
        /// index of the closing quote.
        /// </summary>
        private static int ConsumeString(StringBuilder sb, int index, string text)
        {
            index++;

            for (; index < text.Length; index++)
            {
                var c = text[index];
                // A backslash consumes the next character as an escape code, so an escaped quote
                // does not end the string.
                if (c == '\\')
                {
                    index++;
                    var currentChar = text[index];
                    switch (currentChar)
                    {
                        case '\u0022':
                            sb.Append('\u0022');
                            break;
                        case '\\':
                            sb.Append('\\');
                            break;
                        case '/':
                            sb.Append('/');
                            break;
                        case 'b':
                            sb.Append('\b');
                            break;
                        case 'f':
                            sb.Append('\f');
                            break;
                        case 'n':
                            sb.Append('\n');
                            break;
                        case 'r':
                            sb.Append('\r');
                            break;
                        case 't':
                            sb.Append('\t');
                            break;
                        case 'u':
                            // The four characters after 'u' are read as hex; for example 0041
                            // gives the char with code 0x41. The index moves past them so the
                            // loop's increment lands after the last digit.
                            string hex = text.Substring(index + 1, 4);
                            sb.Append((char)Convert.ToInt32(hex, 16));
                            index = index + 4;
                            break;
                        // An unknown escape is kept literally, backslash included.
                        default:
                            sb.Append('\\');
                            sb.Append(currentChar);
                            break;
                    }
                }
                else if (c == '\"')
                {
                    return index;
                }
                else
                {
                    sb.Append(text[index]);
                }
            }

            // Reached when the text ends before a closing quote.
            throw new FormatException("Unterminated string", index);
        }
    }
}
