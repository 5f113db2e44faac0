/*
 * Splits a seekable byte stream into tokens, reading each byte as one char. currentChar and
 * nextChar give one byte of lookahead, and position holds the stream index of currentChar. Each
 * reader method (ukbwlb, ukbwlc, ukbwld, ukbwle, ukbwlf, ukbwlh) starts from currentChar and
 * rebuilds the shared token buffer. It leaves currentChar on the first character after the token,
 * and most of these methods record the token kind in symbol. The jdrdno setter moves the reader to
 * a new position and loads both characters, while ukbwkz and ukbwla read raw bytes at absolute
 * offsets. Callers then read the token text back through jdrdnq and the typed properties.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;


namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Splits a document byte stream into symbols.
    /// </summary>
    internal sealed class shygqn
    {
        /// <summary>
        /// Sentinel that ukbwkx stores in both currentChar and nextChar once position reaches
        /// streamLength; every reader loop stops on it.
        /// </summary>
        private static readonly char EndOfStream = (char)shyhmb.dpdmfl(247);

        private char currentChar;
        /// <summary>
        /// Stream index of currentChar. The jdrdno setter and ukbwkx keep it in step with the two
        /// cached characters.
        /// </summary>
        private int position = 0;
        /// <summary>
        /// One-byte lookahead, read from the stream one byte ahead of currentChar.
        /// </summary>
        private char nextChar;
        /// <summary>
        /// Length cached once at construction and cast to int, so streams longer than int.MaxValue
        /// are not covered.
        /// </summary>
        private readonly int streamLength;
        private readonly Stream stream;
        private shygqm symbol;

        /// <summary>
        /// Shared text buffer that each reader method replaces with a new StringBuilder. The jdrdno
        /// setter also clears it, so the typed properties see only the last token.
        /// </summary>
        private StringBuilder token;

        /// <summary>
        /// Creates a reader over a document stream.
        /// </summary>
        public shygqn(Stream input)
        {
            stream = input;
            streamLength = (int)stream.Length;
            // Setting jdrdno rather than position directly loads currentChar and nextChar and
            // creates token. ukbwku would fail on a null token without it, and it must come after
            // stream is assigned.
            jdrdno = 0;
        }

        private bool IsReference()
        {
            // Every exit path restores this position through jdrdno, so the lookahead never moves
            // the reader. It does, however, clear the token.
            int startPointer = jdrdno;

            // Matches the shape digits, spaces, digits, spaces, then R. For example, "12 0 R"
            // returns true, while "12 0 obj" fails at the final check.
            while (char.IsDigit(currentChar))
            {
                ukbwkx(true);
            }

            if (currentChar != ' ')
            {
                jdrdno = startPointer;
                return false;
            }

            while (currentChar == ' ')
            {
                ukbwkx(true);
            }

            if (!char.IsDigit(currentChar))
            {
                jdrdno = startPointer;
                return false;
            }

            while (char.IsDigit(currentChar))
            {
                ukbwkx(true);
            }

            if (currentChar != ' ')
            {
                jdrdno = startPointer;
                return false;
            }

            while (currentChar == ' ')
            {
                ukbwkx(true);
            }

            if (currentChar != 'R')
            {
                jdrdno = startPointer;
                return false;
            }

            jdrdno = startPointer;
            return true;
        }

        /// <summary>
        /// Appends currentChar to token, then advances with CR/LF folding. It returns the new
        /// current character, so callers test the character after the one just stored.
        /// </summary>
        internal char ukbwku()
        {
            if (currentChar == EndOfStream)
            {
                // At the end of the stream, the condition is handed to shyhbg.ptrsti before
                // anything is appended.
                shyhbg.ptrsti(shyhme.dpdmfv("", 60307), false);
            }
            token.Append(currentChar);
            return ukbwkx(true);
        }

        /// <summary>
        /// Reports whether a character is a delimiter.
        /// </summary>
        internal static bool ukbwkv(char character)
        {
            switch (character)
            {
                case '%':
                case '(':
                case ')':
                case '/':
                case '<':
                case '>':
                case '[':
                case ']':
                case '{':
                case '}':
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reports whether a character is whitespace.
        /// </summary>
        internal static bool ukbwkw(char character)
        {
            switch (character)
            {
                case '\0':
                case '\t':
                case '\n':
                case '\f':
                case '\r':
                case ' ':
                    return true;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Moves to the next character and returns it.
        /// </summary>
        /// Pass true to read a carriage return, with or without a following line feed, as a single line feed.
        internal char ukbwkx(bool handleCrLf)
        {
            // position is the index of currentChar, so the reader advances only while it has not
            // yet reached the last byte. After that, both characters become EndOfStream.
            if (streamLength > position)
            {
                currentChar = nextChar;
                nextChar = (char)stream.ReadByte();
                position++;

                // With folding on, a CR followed by LF is read as one LF and position advances
                // twice; for example, bytes 0D 0A at index 10 leave position at 11. A lone CR is
                // reported as LF without consuming extra bytes.
                if (handleCrLf && currentChar == '\r')
                {
                    if (nextChar == '\n')
                    {
                        currentChar = nextChar;
                        nextChar = (char)stream.ReadByte();
                        position++;
                    }
                    else
                    {
                        currentChar = '\n';
                    }
                }
            }
            else
            {
                currentChar = EndOfStream;
                nextChar = EndOfStream;
            }
            return currentChar;
        }


        /// <summary>
        /// Skips whitespace and returns the first character after it.
        /// </summary>
        public char ukbwky()
        {
            while (currentChar != EndOfStream)
            {
                char ch = currentChar;
                // Skips NUL, the control range tab through CR, space, '#' and one further
                // character given by shyhmb.dpdmfl. It stops on the first other character, or on
                // EndOfStream.
                if (ch == '\0' || (ch >= '\t' && ch <= '\r') || ch == ' ' || ch == '#'
                    || ch == (char)shyhmb.dpdmfl(2873))
                {
                    ukbwkx(true);
                    continue;
                }
                return currentChar;
            }
            return currentChar;
        }


        /// <summary>
        /// Reads length bytes starting at offset, clamped to what remains; an offset past the end
        /// gives an empty string. The bytes are decoded with shygra.tvjyuv.
        /// </summary>
        public string ukbwkz(int offset, int length)
        {
            byte[] buffer = null;
            // This moves the stream but leaves position, currentChar and nextChar unchanged, so
            // they no longer match the stream until jdrdno is set.
            stream.Position = offset;
            int available = Math.Max(0, streamLength - offset);
            if (length > available)
            {
                length = available;
            }
            buffer = new byte[length];
            stream.Read(buffer, 0, length);
            return shygra.tvjyuv.GetString(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Reads a chunk of raw bytes that starts after the current line end.
        /// </summary>
        public byte[] ukbwla(int length)
        {
            // Skips spaces so that the raw data starts after the line end that follows them.
            while (currentChar == ' ')
            {
                ukbwkx(true);
            }

            int pos;
            // A CR followed by LF means the data begins two bytes on; for example, with position
            // 100 on CR and LF at 101, the data starts at 102. In every other case it begins at
            // position + 1.
            if (currentChar == '\r')
            {
                if (nextChar == '\n')
                {
                    pos = position + 2;
                }
                else
                {
                    pos = position + 1;
                }
            }
            else
            {
                pos = position + 1;
            }
            stream.Position = pos;

            int remaining = Math.Max(0, streamLength - pos);
            if (length > remaining)
            {
                length = remaining;
            }
            byte[] raw = new byte[length];
            int count = stream.Read(raw, 0, length);
            // Trims the array when the stream returns fewer bytes than requested, so the result
            // length always equals the bytes actually read.
            if (raw.Length != count)
            {
                Array.Resize(ref raw, count);
            }
            // Sets the reader to the byte after the data and loads both characters, ready for the
            // next token.
            jdrdno = pos + count;
            return raw;
        }

        /// <summary>
        /// Reads a comment up to the end of the line.
        /// </summary>
        public shygqm ukbwlb()
        {
            // Gathers from the current character up to, but not including, the line end; the line
            // end stays in currentChar.
            token = new StringBuilder();
            char c;
            do
            {
                c = ukbwku();
            }
            while (c != '\n' && c != EndOfStream);

            // A comment that starts with the marker text from shyhme.dpdmfv is reported as Eof. In
            // that case symbol is left unchanged.
            if (token.ToString().StartsWith(shyhme.dpdmfv("", 58861)))
            {
                return shygqm.Eof;
            }

            return symbol = shygqm.Comment;
        }


        /// <summary>
        /// Reads a hexadecimal string.
        /// </summary>
        public shygqm ukbwlc()
        {
            token = new StringBuilder();
            char[] twoBytes = new char[2];
            // Steps past the opening character, which is not part of the data.
            ukbwkx(true);

            while (true)
            {
                ukbwky();
                if (currentChar == '>')
                {
                    ukbwkx(true);
                    break;
                }

                // Each pair of alphanumeric characters becomes one byte stored as a char. A single
                // digit before a non-alphanumeric character is padded with '0', so "<A>" gives the
                // value 0xA0.
                if (char.IsLetterOrDigit(currentChar))
                {
                    twoBytes[0] = char.ToUpper(currentChar);
                    if (char.IsLetterOrDigit(nextChar))
                    {
                        twoBytes[1] = char.ToUpper(nextChar);
                        ukbwkx(true);
                    }
                    else
                    {
                        twoBytes[1] = '0';
                    }
                    ukbwkx(true);
                    int val = int.Parse(new string(twoBytes), NumberStyles.HexNumber);
                    token.Append(Convert.ToChar(val));
                }
                else
                {
                    // Any other character is handed to shyhbg.ptrstg.
                    shyhbg.ptrstg(currentChar);
                }
            }

            string raw = token.ToString();
            int length = raw.Length;
            // A leading FE FF is read as UTF-16 big-endian, with each byte pair after it forming
            // one char. For example, FE FF 00 41 gives "A", and an odd final byte is taken as the
            // high byte with a zero low byte.
            if (length > 2 && raw[0] == '\u00FE' && raw[1] == '\u00FF')
            {
                token.Length = 0;
                for (int index = 2; index < length; index += 2)
                {
                    int low = index + 1 < length ? raw[index + 1] : 0;
                    token.Append((char)(raw[index] * 256 + low));
                }
                return symbol = shygqm.UnicodeHexString;
            }

            return symbol = shygqm.HexString;
        }

        /// <summary>
        /// Reads a keyword.
        /// </summary>
        public shygqm ukbwld()
        {
            token = new StringBuilder();
            char ch = currentChar;
            // Collects letters only, without CR folding. Digits or punctuation end the keyword,
            // and that character stays in currentChar.
            while (char.IsLetter(ch))
            {
                token.Append(ch);
                ch = ukbwkx(false);
            }

            string keyword = token.ToString();
            // Each encoded keyword text maps to its own symbol, and two different texts both map
            // to Boolean. Any other word becomes a plain Keyword.
            if (keyword == shyhme.dpdmfv("", 58569))
            {
                return symbol = shygqm.Obj;
            }
            if (keyword == shyhme.dpdmfv("", 62423))
            {
                return symbol = shygqm.EndObj;
            }
            if (keyword == shyhme.dpdmfv("", 58276))
            {
                return symbol = shygqm.Null;
            }
            if (keyword == shyhme.dpdmfv("", 62554) || keyword == shyhme.dpdmfv("", 62359))
            {
                return symbol = shygqm.Boolean;
            }
            if (keyword == shyhme.dpdmfv("", 59086))
            {
                return symbol = shygqm.R;
            }
            if (keyword == shyhme.dpdmfv("", 58997))
            {
                return symbol = shygqm.BeginStream;
            }
            if (keyword == shyhme.dpdmfv("", 62881))
            {
                return symbol = shygqm.EndStream;
            }
            if (keyword == shyhme.dpdmfv("", 58586))
            {
                return symbol = shygqm.XRef;
            }
            if (keyword == shyhme.dpdmfv("", 57941))
            {
                return symbol = shygqm.Trailer;
            }
            if (keyword == shyhme.dpdmfv("", 62405))
            {
                return symbol = shygqm.StartXRef;
            }

            return symbol = shygqm.Keyword;
        }

        /// <summary>
        /// Reads a literal string in parentheses.
        /// </summary>
        public shygqm ukbwle()
        {
            token = new StringBuilder();
            int depth = 0;
            // Advances past the opening parenthesis; the content begins with the next character.
            char ch = ukbwkx(false);

            while (ch != EndOfStream)
            {
                // Unescaped parentheses are kept in the text and change the nesting depth. Only a
                // ')' at depth zero ends the string, and it is consumed.
                if (ch == '(')
                {
                    depth++;
                }
                else if (ch == ')')
                {
                    if (depth == 0)
                    {
                        ukbwkx(false);
                        break;
                    }
                    depth--;
                }
                else if (ch == '\\')
                {
                    ch = ukbwkx(false);
                    switch (ch)
                    {
                        case 'n':
                            ch = '\n';
                            break;
                        case 'r':
                            ch = '\r';
                            break;
                        case 't':
                            ch = '\t';
                            break;
                        case 'b':
                            ch = '\b';
                            break;
                        case 'f':
                            ch = '\f';
                            break;
                        case '(':
                        case ')':
                        case '\\':
                        case ' ':
                            break;
                        // A backslash before CR or LF drops both the backslash and that one
                        // line-end character from the result.
                        case '\r':
                        case '\n':
                            ch = ukbwkx(false);
                            continue;
                        default:
                            // Octal escapes take up to three digits, and each following digit is
                            // consumed only if nextChar is 0 to 7. For example, \101 gives 65
                            // ('A'), and \7 followed by a letter gives 7.
                            if (char.IsDigit(ch) && nextChar != '8' && nextChar != '9')
                            {
                                int code = ch - '0';
                                if (char.IsDigit(nextChar) && nextChar != '8' && nextChar != '9')
                                {
                                    ch = ukbwkx(false);
                                    code = code * 8 + ch - '0';
                                    if (char.IsDigit(nextChar) && nextChar != '8' && nextChar != '9')
                                    {
                                        ch = ukbwkx(false);
                                        code = code * 8 + ch - '0';
                                    }
                                }
                                ch = (char)code;
                            }
                            // Any other escaped character is kept without its backslash, so \q
                            // becomes q.
                            break;
                    }
                }

                token.Append(ch);
                ch = ukbwkx(false);
            }

            // A FE FF prefix means big-endian UTF-16; an odd length is padded with a NUL, and
            // shyhbm.lvetji is called. For example, FE FF 00 41 gives "A".
            if (token.Length >= 2 && token[0] == '\u00FE' && token[1] == '\u00FF')
            {
                StringBuilder raw = token;
                int length = raw.Length;
                if ((length & 1) == 1)
                {
                    raw.Append('\0');
                    length++;
                    shyhbm.lvetji();
                }
                token = new StringBuilder();
                for (int index = 2; index < length; index += 2)
                {
                    token.Append((char)(256 * raw[index] + raw[index + 1]));
                }
                return symbol = shygqm.UnicodeString;
            }

            // A FF FE prefix means little-endian UTF-16, so the bytes in each pair swap roles. For
            // example, FF FE 41 00 gives "A".
            if (token.Length >= 2 && token[0] == '\u00FF' && token[1] == '\u00FE')
            {
                StringBuilder raw = token;
                int length = raw.Length;
                if ((length & 1) == 1)
                {
                    raw.Append('\0');
                    length++;
                    shyhbm.lvetji();
                }
                token = new StringBuilder();
                for (int index = 2; index < length; index += 2)
                {
                    token.Append((char)(256 * raw[index + 1] + raw[index]));
                }
                return symbol = shygqm.UnicodeString;
            }

            return symbol = shygqm.String;
        }

        /// <summary>
        /// Reads a name, decoding #xx escapes.
        /// </summary>
        public shygqm ukbwlf()
        {
            token = new StringBuilder();
            while (true)
            {
                char c = ukbwku();
                // The test is on the character after the one just appended, so the terminating
                // whitespace or delimiter is not stored.
                if (ukbwkw(c) || ukbwkv(c) || c == EndOfStream)
                {
                    return symbol = shygqm.Name;
                }

                if (c != '#')
                {
                    continue;
                }

                // When '#' is current, the next two bytes are parsed as hex. Overwriting
                // currentChar makes the following ukbwku store the decoded char in place of "#xx";
                // for example, "/A#20B" gives "/A B".
                ukbwkx(true);
                char[] hex = new char[2];
                hex[0] = currentChar;
                hex[1] = nextChar;
                ukbwkx(true);
                c = (char)int.Parse(new string(hex), NumberStyles.HexNumber);
                currentChar = c;
            }
        }

        /// <summary>
        /// Reads an integer or real number.
        /// </summary>
        public shygqm ukbwlh()
        {
            bool period = false;
            token = new StringBuilder();
            char c = currentChar;

            // Takes an optional leading sign, then digits with at most one period. A second period
            // is handed to shyhbg.ptrsti.
            if (c == '-' || c == '+')
            {
                token.Append(c);
                c = ukbwkx(true);
            }

            while (true)
            {
                if (char.IsDigit(c))
                {
                    token.Append(c);
                }
                else if (c == '.')
                {
                    if (period)
                    {
                        shyhbg.ptrsti(shyhme.dpdmfv("", 62135), false);
                    }
                    period = true;
                    token.Append(c);
                }
                else
                {
                    break;
                }
                c = ukbwkx(true);
            }

            // Unlike the other readers, this method does not update symbol. Any number containing
            // a period is Real.
            if (period)
            {
                return shygqm.Real;
            }

            // Whole numbers are classified by range. For example, 3000000000 is UInteger because
            // it is above int.MaxValue but within uint range, while -3000000000 falls back to
            // Real.
            long value = long.Parse(token.ToString(), CultureInfo.InvariantCulture);
            if (value >= int.MinValue && value <= int.MaxValue)
            {
                return shygqm.Integer;
            }
            if (value > 0 && value <= 4294967295)
            {
                return shygqm.UInteger;
            }
            return shygqm.Real;
        }

        public shygqm ukbwli()
        {
            shygqm result = ukbwlh();
            return result;
        }

        /// <summary>
        /// Gets the length of the underlying stream.
        /// </summary>
        public int jdrdnn
        {
            get
            {
                return streamLength;
            }
        }

        /// <summary>
        /// Gets or sets the current position in the stream;
        /// setting it moves the reader there and clears the current token.
        /// </summary>
        public int jdrdno
        {
            get
            {
                return position;
            }
            // Seeks to the given index and reads the byte there and the one after it. It also
            // clears token, so this is the way to resync after ukbwkz or any direct stream access.
            set
            {
                position = value;
                stream.Position = value;
                currentChar = (char)stream.ReadByte();
                nextChar = (char)stream.ReadByte();
                token = new StringBuilder();
            }
        }

        /// <summary>
        /// Gets or sets the last symbol returned.
        /// </summary>
        public shygqm jdrdnp
        {
            get
            {
                return symbol;
            }
            set
            {
                symbol = value;
            }
        }

        /// <summary>
        /// Gets the character sequence or character 
        /// </summary>
        public string jdrdnq { get => token.ToString(); }

        /// <summary>
        /// Gets the current token as a boolean value.
        /// </summary>
        public bool jdrdnr
        {
            get
            {
                // True when the token's first character is 't'.
                return token.ToString()[0] == 't';
            }
        }

        /// <summary>
        /// Gets the character sequence (or character) as int.
        /// </summary>
        public int jdrdns
        {
            get
            {
                // Parsed with the invariant culture, like jdrdnu and jdrdnv.
                return int.Parse(token.ToString(), CultureInfo.InvariantCulture);
            }
        }

        public shygoy jdrdnt
        {
            get
            {
                // Splits the token text on the character given by shyhmb.dpdmfl and parses the
                // first two parts as integers to build a shygoy.
                string text = jdrdnq;
                string[] parts = text.Split((char)shyhmb.dpdmfl(165));
                int first = int.Parse(parts[0]);
                int second = int.Parse(parts[1]);
                return new shygoy(first, second);
            }
        }

        /// <summary>
        /// Gets the character sequence (or character) as double
        /// </summary>
        public double jdrdnu { get => double.Parse(token.ToString(), CultureInfo.InvariantCulture); }

        /// <summary>
        /// Gets the character sequence (or character). as uint
        /// </summary>
        public uint jdrdnv { get => uint.Parse(token.ToString(), CultureInfo.InvariantCulture); }
    }
}
