/*
 * Turns a tokenized document into object values and loads its cross-reference table. A lexer
 * supplies tokens along with their text or numeric payloads. ParseUntil pushes one value per token
 * onto a shared stack, and spfrrt and spfrro take back the stretch they caused to be pushed to
 * fill arrays and key/value dictionaries. spfrrv reads one indirect object at the offset recorded
 * for its reference. spfrrr finds the last "<Document" marker, jumps to the position that follows
 * it, and walks the chain of cross-reference sections or streams into the document's table. All
 * methods share the lexer position, so nested reads that must not disturb the outer parse are
 * bracketed by SaveState and RestoreState.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Each instance parses against one document, one lexer and one value stack. Any method that
    /// moves the lexer moves it for every other method of the same instance.
    /// </summary>
    internal sealed class kytczg
    {
        /// <summary>
        /// Reuses the document's own lexer (uoltzf), so this parser starts at, and moves, the
        /// position that other users of that lexer see.
        /// </summary>
        public kytczg(kytcwy document)
        {
            this._document = document;
            this._lexer = document.uoltzf;
            this._stack = new kytczn();
        }

        /// <summary>
        /// Wraps the given stream in a new lexer, so reading here leaves the document's own lexer
        /// position untouched.
        /// </summary>
        public kytczg(kytcwy document, Stream stream)
        {
            this._document = document;
            this._lexer = new kytczf(stream);
            this._stack = new kytczn();
        }

        /// <summary>
        /// Pushes one stack value per value token until the terminator or the end-of-input token
        /// gvwzkh. Array and dictionary tokens recurse through spfrrt and spfrro, which call back
        /// here with their own terminator, so nesting depth follows the input. The terminator is
        /// checked before the switch and is never pushed.
        /// </summary>
        private void ParseUntil(kytcze terminator)
        {
            kytcze token;
            while ((token = this.NextToken()) != kytcze.gvwzkh)
            {
                if (token == terminator)
                {
                    return;
                }
                switch (token)
                {
                    // A gvwzik token contributes nothing to the stack.
                    case kytcze.gvwzik:
                        break;
                    case kytcze.gvwzft:
                        // Pushes the shared kytcxk.uoltzs instance rather than a new object, so
                        // every such value on the stack is the same reference.
                        this._stack.hpktng(kytcxk.uoltzs);
                        break;
                    case kytcze.gvwzfl:
                        this._stack.hpktng(new kytcwr(this._lexer.xnfkyj));
                        break;
                    case kytcze.gvwzfv:
                        this._stack.hpktng(new kytcxc(this._lexer.xnfkyk));
                        break;
                    case kytcze.gvwzfy:
                        this._stack.hpktng(new kytcyc(this._lexer.xnfkyn));
                        break;
                    case kytcze.gvwzgc:
                        this._stack.hpktng(new kytcxv(this._lexer.xnfkym));
                        break;
                    case kytcze.gvwzge:
                        // Four token kinds become kytcya values built from the same lexer text;
                        // only the kytcxz kind passed alongside it differs.
                        this._stack.hpktng(new kytcya(this._lexer.xnfkyi, kytcxz.uoltzp));
                        break;
                    case kytcze.gvwzgk:
                        this._stack.hpktng(new kytcya(this._lexer.xnfkyi, kytcxz.uoltze));
                        break;
                    case kytcze.gvwzgg:
                        this._stack.hpktng(new kytcya(this._lexer.xnfkyi, kytcxz.uoltzk));
                        break;
                    case kytcze.gvwzgm:
                        this._stack.hpktng(new kytcya(this._lexer.xnfkyi, kytcxz.uoltzl));
                        break;
                    case kytcze.gvwzgn:
                        this._stack.hpktng(new kytcxh(this._lexer.xnfkyi));
                        break;
                    case kytcze.gvwzgt:
                    {
                        // The object number and generation are values already pushed, so for input
                        // such as 12 0 followed by this token, the 12 and 0 parsed just before
                        // become the key. hpktnf is then given the count 2, which matches those
                        // two numbers.
                        int objectNumber = this._stack.hpktnc(kytdkl.bpqynq(0));
                        int generation = this._stack.hpktnc(-1);
                        kytcxq key = new kytcxq(objectNumber, generation);
                        kytdcm entry = this._document.uoltze[key];
                        if (entry == null)
                        {
                            // An unknown key becomes a placeholder entry with offset 0 when the
                            // table's pqkobr flag is set. Otherwise the shared uoltzs value stands
                            // in for the reference.
                            if (this._document.uoltze.pqkobr)
                            {
                                entry = new kytdcm(key, 0);
                                this._stack.hpktnf(entry, 2);
                            }
                            else
                            {
                                this._stack.hpktnf(kytcxk.uoltzs, 2);
                            }
                        }
                        else
                        {
                            this._stack.hpktnf(entry, 2);
                        }
                        break;
                    }
                    case kytcze.gvwzhn:
                    {
                        // The nested array is fully parsed before it is pushed, so it occupies one
                        // stack slot in the enclosing container.
                        kytcwq array = new kytcwq(this._document);
                        this.spfrrt(array, false);
                        this._stack.hpktng(array);
                        break;
                    }
                    case kytcze.gvwzho:
                    {
                        kytcwx dictionary = new kytcwx(this._document);
                        this.spfrro(dictionary, false);
                        this._stack.hpktng(dictionary);
                        break;
                    }
                    case kytcze.gvwzin:
                        throw new NotImplementedException();
                    default:
                        // An unexpected token abandons the rest of this container: tokens up to
                        // the terminator are skipped, and values already pushed stay on the stack.
                        this.SkipUntil(terminator);
                        return;
                }
            }
            // Reached only when the input ran out before the terminator appeared.
            kytdjy.kiripk("", false);
        }

        /// <summary>
        /// Shorthand for reading a plain integer.
        /// </summary>
        private int ReadInteger()
        {
            return this.ReadInteger(false);
        }

        /// <summary>
        /// A number token yields its value, and a gvwzig token yields a number read further on. Any
        /// other token yields 0.
        /// </summary>
        private int ReadInteger(bool allowReference)
        {
            kytcze token = this._lexer.btruik();
            if (token == kytcze.gvwzfv)
            {
                return this._lexer.xnfkyk;
            }
            if (token != kytcze.gvwzig)
            {
                return 0;
            }
            // Saves the position just after the gvwzig token and reads a header, a number and a
            // gvwziq token from there. It then seeks back, so the caller continues right after
            // gvwzig with only the value gained.
            int position = this._lexer.xnfkyg;
            this.ReadObjectHeader(null);
            int value = this.ReadInteger();
            this.ReadToken(kytcze.gvwziq);
            this._lexer.xnfkyg = position;
            return value;
        }

        /// <summary>
        /// The text is returned even when the token is not gvwzii; in that case it is also reported
        /// through kytdjy.kiripj.
        /// </summary>
        private string ReadText()
        {
            string text;
            kytcze token = this.NextToken(out text);
            if (token != kytcze.gvwzii)
            {
                kytdjy.kiripj(text);
            }
            return text;
        }

        /// <summary>
        /// Consumes object number, generation and the gvwzih token. A null target means the header
        /// is only skipped.
        /// </summary>
        private void ReadObjectHeader(kytcxp target)
        {
            int objectNumber = this.ReadInteger();
            int generation = this.ReadInteger();
            this.ReadToken(kytcze.gvwzih);
            if (target != null)
            {
                target.hmgyeh(objectNumber, generation);
            }
        }

        private kytcxe ResolveReference(kytdcm reference, bool resolve)
        {
            throw new NotImplementedException(kytdko.bpqyoa("", 57443));
        }

        /// <summary>
        /// The byte count comes from spfrrk and the bytes are read in one call. The stream object
        /// is attached to the dictionary before the trailing tokens are consumed, so the data is
        /// kept even if those tokens differ.
        /// </summary>
        private void ReadStream(kytcwx dictionary)
        {
            int length = this.spfrrk(dictionary);
            kytcwx.ehraix stream = new kytcwx.ehraix(this._lexer.btruie(length), dictionary);
            dictionary.qbsvpg = stream;
            this.ReadToken(kytcze.gvwzis);
            this.NextToken();
        }

        /// <summary>
        /// The expected value only changes behaviour for gvwzis: characters are first consumed
        /// until btruic yields the kytdkl.bpqynq(222) value. In every case the next token is read
        /// and returned without comparing it to expected.
        /// </summary>
        private kytcze ReadToken(kytcze expected)
        {
            if (expected == kytcze.gvwzis)
            {
                while (this._lexer.btruic() != kytdkl.bpqynq(222))
                {
                    this._lexer.btruib(false);
                }
            }
            return this._lexer.btruik();
        }

        /// <summary>
        /// Reads one token and compares the lexer's text, not the token kind, against keyword. A
        /// mismatch is reported, but the token is still returned.
        /// </summary>
        private kytcze ReadKeyword(string keyword)
        {
            kytcze result = this._lexer.btruik();
            if (keyword != this._lexer.xnfkyi)
            {
                kytdjy.kiripj(this._lexer.xnfkyi);
            }
            return result;
        }

        /// <summary>
        /// Expects the lexer to sit on the number token that starts the stream's header. Parses the
        /// dictionary and stream data, registers the stream itself in the table under its key, then
        /// decodes the binary entries using the size, index and widths values read from the
        /// dictionary.
        /// </summary>
        private kytdcv ParseXRefStream(kytdbm table)
        {
            int objectNumber = this._lexer.xnfkyk;
            int generation = this.ReadInteger();
            this.ReadToken(kytcze.gvwzih);
            this.ReadToken(kytcze.gvwzho);
            kytcxq key = new kytcxq(objectNumber, generation);
            kytdbl stream = new kytdbl(this._document);
            this.spfrro(stream, false);
            this.ReadToken(kytcze.gvwzhq);
            this.ReadStream(stream);
            kytdcm entry = new kytdcm((kytcxp)stream);
            entry.wnmcyx = key;
            entry.wnmcza = stream;
            table.urpfek(entry);
            byte[] data = stream.qbsvpg.jmkifj;
            int size = stream.qbsvpf.xsttlh(kytdko.bpqyoa("", 59815));
            kytcwq index = stream.qbsvpf.xsttlu(kytdko.bpqyoa("", 58479)) as kytcwq;
            stream.qbsvpf.xsttlh(kytdko.bpqyoa("", 58004));
            kytcwq widths = (kytcwq)stream.qbsvpf.xsttlu(kytdko.bpqyoa("", 59567));
            int sectionCount;
            int[][] sections;
            // Without an index array there is one section covering size entries. With one, each
            // pair becomes a section, so an index of four numbers yields two sections; an odd
            // trailing number is dropped by the integer division.
            if (index == null)
            {
                sectionCount = 1;
                sections = new int[sectionCount][];
                sections[0] = new int[] { 0, size };
            }
            else
            {
                sectionCount = index.ltffkk.Count / 2;
                sections = new int[sectionCount][];
                for (int i = 0; i < sectionCount; i++)
                {
                    sections[i] = new int[]
                    {
                        index.ltffkk.ebuoly(2 * i),
                        index.ltffkk.ebuoly(2 * i + 1)
                    };
                }
            }
            int[] fieldWidths = new int[]
            {
                widths.ltffkk.ebuoly(0),
                widths.ltffkk.ebuoly(1),
                widths.ltffkk.ebuoly(2)
            };
            // Each entry is split into three fields whose byte lengths are the widths. With an
            // entry width of 4 and 40 bytes of data, entryCount is 10. Missing data, a
            // non-positive width or any negative field width gives 0 entries.
            int entryWidth = kytczh.elmvca(fieldWidths);
            int entryCount = (data != null && entryWidth > 0 && !fieldWidths.Any(w => w < 0)) ? data.Length / entryWidth : 0;
            // entryIndex runs continuously across all sections, starting at -1 so that the first
            // pre-increment reads entry 0. The inner loop also stops when the decoded data runs
            // out, even if a section asks for more.
            int entryIndex = -1;
            for (int section = 0; section < sectionCount; section++)
            {
                int count = sections[section][1];
                for (int i = 0; i < count && entryIndex + 1 < entryCount; i++)
                {
                    entryIndex++;
                    kytdbl.pmbipz item = default(kytdbl.pmbipz);
                    item.bcinfk = kytczh.elmvbz(data, entryIndex * entryWidth, fieldWidths[0]);
                    item.bcinfl = kytczh.elmvbz(data, entryIndex * entryWidth + fieldWidths[0], fieldWidths[1]);
                    item.bcinfm = kytczh.elmvbz(data, entryIndex * entryWidth + fieldWidths[0] + fieldWidths[1], fieldWidths[2]);
                    stream.uolubz.Add(item);
                    // A first field of 1 marks the second field as a byte offset, used only when
                    // it lies below the lexer's length. Math.Max turns a negative length into 0,
                    // so then nothing qualifies. For item (1, 1500, 0) in a 20000-byte input, the
                    // key is read at offset 1500.
                    if (item.bcinfk == 1U && item.bcinfl < (uint)Math.Max(this._lexer.xnfkyf, 0))
                    {
                        int offset = (int)item.bcinfl;
                        // spfrrw moves the lexer, which is harmless here because the entries are
                        // decoded from the in-memory data array rather than from the lexer.
                        kytcxq objectKey = this.spfrrw(offset);
                        // Keys already in the table are left as they are, so the first
                        // registration of a key wins.
                        if (!table.urpfen(objectKey))
                        {
                            table.urpfek(new kytdcm(objectKey, offset));
                        }
                    }
                }
            }
            return stream;
        }

        /// <summary>
        /// A gvwzil token starts a text table, a number token starts a cross-reference stream, and
        /// anything else yields null. The text form returns the trailer dictionary that follows the
        /// table.
        /// </summary>
        private kytdcv ParseXRefSection(kytdbm table)
        {
            kytcze token = this.NextToken();
            if (token == kytcze.gvwzil)
            {
                while (true)
                {
                    kytcze next = this.NextToken();
                    if (next == kytcze.gvwzfv)
                    {
                        int first = this._lexer.xnfkyk;
                        int count = this.ReadInteger();
                        // A subsection header of 10 3 is followed by three lines, for objects 10,
                        // 11 and 12. Each line has an offset, a generation and a kind token.
                        for (int objectNumber = first; objectNumber < first + count; objectNumber++)
                        {
                            int offset = this.ReadInteger();
                            int generation = this.ReadInteger();
                            this.ReadToken(kytcze.gvwzkq);
                            string kind = this._lexer.xnfkyi;
                            // Object 0 is never added. Other objects are added only when their
                            // kind text passes the comparison and their key is not already
                            // present.
                            if (objectNumber != 0 && kind == "")
                            {
                                kytcxq key = new kytcxq(objectNumber, generation);
                                if (!table.urpfen(key))
                                {
                                    table.urpfek(new kytdcm(key, offset));
                                }
                            }
                        }
                        continue;
                    }
                    // Tokens other than a subsection header or gvwzir are reported and skipped.
                    // gvwzir ends the table, and the dictionary after it is parsed as the trailer.
                    if (next != kytcze.gvwzir)
                    {
                        kytdjy.kiripj(this._lexer.xnfkyi);
                        continue;
                    }
                    this.ReadToken(kytcze.gvwzho);
                    kytdcv trailer = new kytdcv(this._document);
                    this.spfrro(trailer, false);
                    return trailer;
                }
            }
            if (token == kytcze.gvwzfv)
            {
                return this.ParseXRefStream(table);
            }
            return null;
        }

        /// <summary>
        /// Restores both the position and the current token, so the lexer resumes exactly as if the
        /// nested read had not happened.
        /// </summary>
        private void RestoreState(kytczg.LexerState state)
        {
            this._lexer.xnfkyg = state.Position;
            this._lexer.xnfkyh = state.Token;
        }

        private kytczg.LexerState SaveState()
        {
            kytczg.LexerState result = new kytczg.LexerState();
            result.Position = this._lexer.xnfkyg;
            result.Token = this._lexer.xnfkyh;
            return result;
        }

        /// <summary>
        /// Advances the lexer and returns only the token kind.
        /// </summary>
        private kytcze NextToken()
        {
            return this._lexer.btruik();
        }

        /// <summary>
        /// Also hands back the lexer text of the token just read.
        /// </summary>
        private kytcze NextToken(out string text)
        {
            kytcze result = this._lexer.btruik();
            text = this._lexer.xnfkyi;
            return result;
        }

        /// <summary>
        /// For the gvwzkb terminator, scanning goes character by character through ScanFor.
        /// Otherwise tokens are consumed until the terminator or end of input, and whichever token
        /// stopped the loop is returned.
        /// </summary>
        private kytcze SkipUntil(kytcze terminator)
        {
            if (terminator == kytcze.gvwzkb)
            {
                return this.ScanFor("", terminator);
            }
            kytcze token;
            do
            {
                token = this.NextToken();
            }
            while (token != terminator && token != kytcze.gvwzkh);
            return token;
        }

        /// <summary>
        /// Walks characters while counting how much of marker has matched. A mismatch resets the
        /// count to 0. After a full match, one more character is consumed and found is returned.
        /// Reaching the kytdkl.bpqynq(256) character returns gvwzkh.
        /// </summary>
        private kytcze ScanFor(string marker, kytcze found)
        {
            int index = 0;
            char c;
            while ((c = this._lexer.btruib(true)) != kytdkl.bpqynq(256))
            {
                if (c != marker[index])
                {
                    index = 0;
                    continue;
                }
                if (index + 1 != marker.Length)
                {
                    index++;
                    continue;
                }
                this._lexer.btruib(true);
                return found;
            }
            return kytcze.gvwzkh;
        }

        /// <summary>
        /// Fails unless a "length" entry exists, then takes the size from the "type" entry. A
        /// direct number is converted as is. A reference is resolved by reading the referenced
        /// object, and the resolved number replaces the reference in the dictionary, so later calls
        /// take the direct path.
        /// </summary>
        internal int spfrrk(kytcwx dictionary)
        {
            kytcxe required = dictionary.qbsvpf["length"];
            if (required == null)
            {
                throw new NotImplementedException(kytdko.bpqyoa("", 61710));
            }
            kytcxe value = dictionary.qbsvpf["type"];
            if (value is kytcxc)
            {
                return Convert.ToInt32(value);
            }
            kytdcm reference = value as kytdcm;
            if (reference == null)
            {
                throw new InvalidOperationException(kytdko.bpqyoa("", 60670));
            }
            // spfrrv seeks to the referenced object, so without saving and restoring, the caller
            // would go on reading from that object instead of from the stream data.
            kytczg.LexerState state = this.SaveState();
            kytcxd resolved = this.spfrrv(null, reference.wnmcyx, false, false) as kytcxd;
            this.RestoreState(state);
            // A reference that resolves to something other than a kytcxd gives a length of 0.
            int result = resolved != null ? resolved.irgbvp : 0;
            dictionary.qbsvpf["type"] = new kytcxc(result);
            return result;
        }

        /// <summary>
        /// Text with the "D:" prefix is read from fixed positions. Year starts at index 2, month at
        /// 6, day at 8, hour, minute and second at 10, 12 and 14, the offset sign at 16, and offset
        /// hours and minutes at 17 and 20; index 19 is skipped. Other text goes through an
        /// invariant-culture parse. Any exception, including one from null text, leaves
        /// defaultValue as the result.
        /// </summary>
        internal static DateTime spfrrl(string text, DateTime defaultValue)
        {
            DateTime result = defaultValue;
            try
            {
                if (text.StartsWith("D:"))
                {
                    int length = text.Length;
                    int year = 0;
                    int month = 0;
                    int day = 0;
                    int hour = 0;
                    int minute = 0;
                    int second = 0;
                    int offsetHours = 0;
                    int offsetMinutes = 0;
                    char offsetSign = 'Z';
                    // The lengths 10, 16 and 22 gate the date, the time and the offset parts. "D:"
                    // text shorter than 10 leaves year and day at 0, so the DateTime constructor
                    // throws and the default is returned.
                    if (length >= 10)
                    {
                        year = int.Parse(text.Substring(2, 4));
                        month = int.Parse(text.Substring(6, 2));
                        day = int.Parse(text.Substring(8, 2));
                        if (length >= 16)
                        {
                            hour = int.Parse(text.Substring(10, 2));
                            minute = int.Parse(text.Substring(12, 2));
                            second = int.Parse(text.Substring(14, 2));
                            if (length >= 22 && (offsetSign = text[16]) != 'Z')
                            {
                                offsetHours = int.Parse(text.Substring(17, 2));
                                offsetMinutes = int.Parse(text.Substring(20, 2));
                            }
                        }
                    }
                    // Only the month is clamped into 1..12; an out-of-range day or hour still
                    // throws and falls back to the default.
                    month = Math.Min(Math.Max(month, 1), 12);
                    result = new DateTime(year, month, day, hour, minute, second);
                    // A '+' sign adds the offset to the parsed time, and any other non-'Z' sign
                    // subtracts it.
                    if (offsetSign != 'Z')
                    {
                        TimeSpan offset = new TimeSpan(offsetHours, offsetMinutes, 0);
                        if (offsetSign == '+')
                        {
                            result = result.Add(offset);
                        }
                        else
                        {
                            result = result.Subtract(offset);
                        }
                    }
                }
                else
                {
                    DateTime parsed;
                    if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                    {
                        result = parsed;
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Looks up the entry in the table's pofbxp map and fails if it is absent. The first call
        /// parses the object at the entry's wnmcyx reference and caches it on the entry as a
        /// kytdck, so later calls reuse it. The item at index is then taken from that object
        /// stream.
        /// </summary>
        internal kytdcm spfrrm(kytcxq reference, int index)
        {
            kytdcm entry;
            if (!this._document.uoltze.pofbxp.TryGetValue(reference, out entry))
            {
                throw new NotImplementedException(kytdko.bpqyoa("", 62525));
            }
            if (entry.wnmcza == null)
            {
                try
                {
                    entry.wnmcza = new kytdck((kytcwx)this.spfrrv(null, entry.wnmcyx, false, false));
                }
                catch (Exception)
                {
                    throw;
                }
            }
            // A cached value of another kind is wrapped as a new kytdck on each call without being
            // stored back. The cast throws if that value is not a kytcwx.
            kytdck objectStream = entry.wnmcza as kytdck;
            if (objectStream == null)
            {
                objectStream = new kytdck((kytcwx)entry.wnmcza);
            }
            if (objectStream == null)
            {
                throw new Exception(kytdko.bpqyoa("", 61710));
            }
            return objectStream.rcyjru(index);
        }

        /// <summary>
        /// The key carries only the object number. skipHeader is true, so parsing starts at
        /// position with the value itself, not with an object header.
        /// </summary>
        internal kytdcm spfrrn(int objectNumber, int position)
        {
            kytcxq key = new kytcxq(objectNumber);
            this._lexer.xnfkyg = position;
            return this.spfrrv(null, key, false, true).hwlxyu;
        }

        /// <summary>
        /// The stack depth is recorded before parsing so that only values pushed for this
        /// dictionary are taken; with a depth of 5 before and 11 after, six items form three pairs.
        /// Even items are keys, odd items are values. Pairs whose key is not a kytcxh or whose
        /// value is null are dropped, and a repeated key keeps its last value.
        /// </summary>
        internal kytcwx spfrro(kytcwx dictionary, bool resolveReferences)
        {
            if (dictionary == null)
            {
                dictionary = new kytcwx(this._document);
            }
            int start = this._stack.fopbgl;
            this.ParseUntil(kytcze.gvwzkb);
            int count = this._stack.fopbgl - start;
            kytcxe[] items = this._stack.hpktnh(start, count);
            // Popping the consumed items leaves the stack as the enclosing container left it.
            this._stack.hpktne(count);
            for (int i = 0; i < count; i += 2)
            {
                kytcxe key = items.ElementAtOrDefault(i);
                // With an odd count, the last key gets a null value from ElementAtOrDefault and is
                // therefore skipped.
                kytcxe value = items.ElementAtOrDefault(i + 1);
                if (key is kytcxh && value != null)
                {
                    string name = key.ToString();
                    if (resolveReferences && value is kytdcm)
                    {
                        value = this.ResolveReference((kytdcm)value, true);
                    }
                    dictionary.qbsvpf[name] = value;
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Obtains and caches the object stream the same way spfrrm does, then passes it the
        /// document's table through rcyjrv rather than extracting a single item.
        /// </summary>
        internal void spfrrp(kytcxq reference)
        {
            kytdcm entry;
            if (!this._document.uoltze.pofbxp.TryGetValue(reference, out entry))
            {
                throw new NotImplementedException(kytdko.bpqyoa("", 57956));
            }
            if (entry.wnmcza == null)
            {
                try
                {
                    entry.wnmcza = new kytdck((kytcwx)this.spfrrv(null, entry.wnmcyx, false, false));
                }
                catch (Exception)
                {
                    throw;
                }
            }
            kytdck objectStream = entry.wnmcza as kytdck;
            if (objectStream == null)
            {
                objectStream = new kytdck((kytcwx)entry.wnmcza);
            }
            if (objectStream == null)
            {
                throw new Exception(kytdko.bpqyoa("", 60336));
            }
            objectStream.rcyjrv(this._document.uoltze);
        }

        /// <summary>
        /// Reads count pairs of integers and shifts the second of each pair by offset. With count
        /// 2, offset 100 and input 1 10 2 20, the result is [1,110] and [2,120].
        /// </summary>
        internal int[][] spfrrq(int count, int offset)
        {
            int[][] result = new int[count][];
            for (int i = 0; i < count; i++)
            {
                result[i] = new int[]
                {
                    this.ReadInteger(),
                    this.ReadInteger() + offset
                };
            }
            return result;
        }

        /// <summary>
        /// Searches a window near the end of the input for the last "&lt;Document", with the window
        /// size depending on whether the input reaches the kytdkl.bpqynq(3500) length. If that
        /// fails, the whole input is searched, and if that also fails it throws.
        /// </summary>
        internal kytdcv spfrrr()
        {
            int length = this._lexer.xnfkyf;
            int index;
            if (length >= kytdkl.bpqynq(3500))
            {
                index = this._lexer.btruid(length - kytdkl.bpqynq(3927), kytdkl.bpqynq(3500)).LastIndexOf("<Document", StringComparison.Ordinal);
                this._lexer.xnfkyg = length - kytdkl.bpqynq(3927) + index;
            }
            else
            {
                index = this._lexer.btruid(length - kytdkl.bpqynq(124), kytdkl.bpqynq(36)).LastIndexOf("<Document", StringComparison.Ordinal);
                this._lexer.xnfkyg = length - kytdkl.bpqynq(124) + index;
            }
            // A failed window search leaves a meaningless position, which this whole-input search
            // replaces.
            if (index == -1)
            {
                index = this._lexer.btruid(0, length).LastIndexOf("<Document", StringComparison.Ordinal);
                this._lexer.xnfkyg = index;
            }
            if (index == -1)
            {
                throw new Exception("");
            }
            // Skips the marker token; the integer after it is the position of the first
            // cross-reference section.
            this.ReadToken(kytcze.gvwziv);
            this._lexer.xnfkyg = this.ReadInteger();
            // Follows each section's "StartXRef" value to the next section. A null section or a
            // value of 0 ends the walk. Only the first section read is kept as the document's
            // uoltzk, while entries from every section go into the same table.
            while (true)
            {
                kytdcv section = this.ParseXRefSection(this._document.uoltze);
                if (this._document.uoltzk == null)
                {
                    this._document.uoltzk = section;
                }
                int previous = section != null ? section.qbsvpf.xsttlh("StartXRef") : 0;
                if (previous == 0)
                {
                    break;
                }
                this._lexer.xnfkyg = previous;
            }
            // When the walk produced no section, one more parse is tried at the current position.
            if (this._document.uoltzk == null)
            {
                this._document.uoltzk = this.ParseXRefSection(this._document.uoltze);
            }
            return this._document.uoltzk;
        }

        /// <summary>
        /// Seeks to the reference's recorded offset and returns it. A negative offset leaves the
        /// lexer where it is and returns the current position, which spfrrv treats as not readable.
        /// </summary>
        public int spfrrs(kytcxq reference)
        {
            int offset = this._document.uoltze[reference].wnmcyz;
            if (offset < 0)
            {
                return this._lexer.xnfkyg;
            }
            this._lexer.xnfkyg = offset;
            return offset;
        }

        /// <summary>
        /// Collects the values pushed since the recorded stack depth into the array in their input
        /// order, then pops them.
        /// </summary>
        public kytcwq spfrrt(kytcwq array, bool resolveReferences)
        {
            if (array == null)
            {
                array = new kytcwq(this._document);
            }
            int start = this._stack.fopbgl;
            this.ParseUntil(kytcze.gvwzka);
            int count = this._stack.fopbgl - start;
            kytcxe[] items = this._stack.hpktnh(start, count);
            this._stack.hpktne(count);
            for (int i = 0; i < count; i++)
            {
                kytcxe item = items[i];
                if (resolveReferences && item is kytdcm)
                {
                    item = this.ResolveReference((kytdcm)item, true);
                }
                array.ltffkk.Add(item);
            }
            return array;
        }

        /// <summary>
        /// Throws on a null document. The new parser shares the document's lexer, so the read moves
        /// that lexer's position.
        /// </summary>
        public static kytcxp spfrru(kytcwy document, kytcxq reference)
        {
            if (document == null)
            {
                throw new ArgumentNullException(kytdko.bpqyoa("", 58733));
            }
            return new kytczg(document).spfrrv(null, reference, false, false);
        }

        /// <summary>
        /// Unless skipHeader is set, seeks to the reference's offset and consumes the object
        /// number, generation and gvwzih token. The next token decides the value. Scalars are
        /// built, stamped with the reference numbers, and followed by a gvwziq token. Arrays and
        /// dictionaries continue to the stream check below.
        /// </summary>
        public kytcxp spfrrv(kytcxp target, kytcxq reference, bool resolveReferences, bool skipHeader)
        {
            int objectNumber = reference.rbyeot;
            int generation = reference.rbyeor;
            if (!skipHeader)
            {
                int position = this._lexer.xnfkyg;
                // Null is returned when the seek did not move the lexer, which includes the
                // negative-offset case.
                if (this.spfrrs(reference) == position)
                {
                    return null;
                }
                this.ReadInteger();
                this.ReadInteger();
                this.ReadToken(kytcze.gvwzih);
            }
            kytcze token = this.NextToken();
            switch (token)
            {
                case kytcze.gvwzhn:
                    target = this.spfrrt(target == null ? new kytcwq(this._document) : (kytcwq)target, resolveReferences);
                    target.hmgyeh(objectNumber, generation);
                    break;
                case kytcze.gvwzho:
                    target = this.spfrro(target == null ? new kytcwx(this._document) : (kytcwx)target, resolveReferences);
                    target.hmgyeh(objectNumber, generation);
                    break;
                case kytcze.gvwzft:
                    target = new kytcxl(this._document);
                    target.hmgyeh(objectNumber, generation);
                    if (!skipHeader)
                    {
                        this.ReadToken(kytcze.gvwziq);
                    }
                    return target;
                // A gvwziq token right after the header gives an empty kytcxl object.
                case kytcze.gvwziq:
                    target = new kytcxl(this._document);
                    target.hmgyeh(objectNumber, generation);
                    return target;
                case kytcze.gvwzfl:
                case kytcze.gvwzkq:
                    // A kytcws is built from a case-insensitive comparison of the token text with
                    // "True", so "true" and "TRUE" both give true.
                    target = new kytcws(this._document, string.Compare(this._lexer.xnfkyi, bool.TrueString, StringComparison.OrdinalIgnoreCase) == 0);
                    target.hmgyeh(objectNumber, generation);
                    if (!skipHeader)
                    {
                        this.ReadToken(kytcze.gvwziq);
                    }
                    return target;
                case kytcze.gvwzfv:
                    target = new kytcxd(this._document, this._lexer.xnfkyk);
                    target.hmgyeh(objectNumber, generation);
                    if (!skipHeader)
                    {
                        this.ReadToken(kytcze.gvwziq);
                    }
                    return target;
                case kytcze.gvwzfy:
                    target = new kytcyd(this._document, this._lexer.xnfkyn);
                    target.hmgyeh(objectNumber, generation);
                    if (!skipHeader)
                    {
                        this.ReadToken(kytcze.gvwziq);
                    }
                    return target;
                case kytcze.gvwzgc:
                    target = new kytcxw(this._document, this._lexer.xnfkym);
                    target.hmgyeh(objectNumber, generation);
                    if (!skipHeader)
                    {
                        this.ReadToken(kytcze.gvwziq);
                    }
                    return target;
                case kytcze.gvwzge:
                case kytcze.gvwzgg:
                case kytcze.gvwzgk:
                case kytcze.gvwzgm:
                    target = new kytcyb(this._document, this._lexer.xnfkyi);
                    target.hmgyeh(objectNumber, generation);
                    if (!skipHeader)
                    {
                        this.ReadToken(kytcze.gvwziq);
                    }
                    return target;
                // The header has already been consumed, so the call re-enters with skipHeader true
                // and reads the following token as the value itself.
                case kytcze.gvwzle:
                    target = this.spfrrv(target, reference, resolveReferences, true);
                    return target;
                case kytcze.gvwzgn:
                    target = new kytcxi(this._document, this._lexer.xnfkyi);
                    target.hmgyeh(objectNumber, generation);
                    if (!skipHeader)
                    {
                        this.ReadToken(kytcze.gvwziq);
                    }
                    return target;
                // An unknown token is reported, and the code falls through with target as it was
                // passed in.
                default:
                    kytdjy.kiripj(this._lexer.xnfkyi);
                    break;
            }
            token = this.NextToken();
            // gvwzhq after a dictionary means stream data follows. The target is cast to kytcwx,
            // so this path assumes the value just parsed was a dictionary.
            if (token == kytcze.gvwzhq)
            {
                kytcwx dictionary = (kytcwx)target;
                if (dictionary.qbsvpf.ContainsKey("Type"))
                {
                    // A dictionary whose "Type" is "XRef" yields null unless its hwlxyu is the
                    // document's uoltzn.
                    if (dictionary.qbsvpf.xsttls("Type") == "XRef" && !object.ReferenceEquals(dictionary.hwlxyu, this._document.uoltzn))
                    {
                        return null;
                    }
                }
                int length = this.spfrrk(dictionary);
                // A length beyond the whole input yields null before any bytes are read.
                if (length > this._lexer.xnfkyf)
                {
                    return null;
                }
                kytcwx.ehraix stream = new kytcwx.ehraix(this._lexer.btruie(length), dictionary);
                dictionary.qbsvpg = stream;
                // For an empty stream the object is returned at once, without consuming the
                // trailing tokens.
                if (stream.jmkifi <= 0)
                {
                    return target;
                }
                this.ReadToken(kytcze.gvwzis);
                token = this.NextToken();
            }
            // With skipHeader the closing token is not checked. Otherwise anything but gvwziq is
            // reported through kiripk, and the object is still returned.
            if (skipHeader || token == kytcze.gvwziq)
            {
                return target;
            }
            kytdjy.kiripk(kytcux.evfkkd(this._lexer.xnfkyi), true);
            return target;
        }

        /// <summary>
        /// Seeks to offset and reads object number and generation. The lexer is left just after
        /// them, so any earlier position is lost unless the caller saved it.
        /// </summary>
        public kytcxq spfrrw(int offset)
        {
            this._lexer.xnfkyg = offset;
            int objectNumber = this.ReadInteger();
            int generation = this.ReadInteger();
            return new kytcxq(objectNumber, generation);
        }

        /// <summary>
        /// Exposes the lexer's most recent token.
        /// </summary>
        public kytcze skvych
        {
            get
            {
                return this._lexer.xnfkyh;
            }
        }

        /// <summary>
        /// Supplies the cross-reference table that lookups read and that the cross-reference
        /// parsers fill.
        /// </summary>
        private readonly kytcwy _document;

        /// <summary>
        /// Holds the single read position shared by every method.
        /// </summary>
        private readonly kytczf _lexer;

        /// <summary>
        /// Shared by nested array and dictionary parses, each of which takes only the values pushed
        /// since its own starting depth.
        /// </summary>
        private readonly kytczn _stack;

        /// <summary>
        /// A snapshot of the lexer position and current token, used to return after reading an
        /// object elsewhere.
        /// </summary>
        private class LexerState
        {
            public int Position;

            public kytcze Token;
        }
    }
}
