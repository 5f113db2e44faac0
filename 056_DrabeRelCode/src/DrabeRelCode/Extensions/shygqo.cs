/*
 * Builds shygom values from the tokens of a shygqn tokenizer and attaches them to a shygog
 * document. walkTokens pushes one value for each value token onto a shared shygqv stack. pfljhe
 * and pfljhj then take everything pushed since a saved mark and turn it into a dictionary or an
 * array. pfljhl moves to an object's offset through pfljhi, reads its header and body, and
 * attaches raw stream bytes when a stream token follows a dictionary. ReadCrossReference fills a
 * shygsu table from either a numeric table or a cross-reference stream. All reads share one
 * tokenizer position, so code that jumps elsewhere saves and restores it.
 */
using System;
using System.Globalization;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class shygqo
    {
        /// <summary>
        /// Owner of every created value, and the source of the rgqjkx lookup table used to resolve
        /// object numbers.
        /// </summary>
        private readonly shygog document;
        /// <summary>
        /// Holds the read position that every method here moves; jumps through jdrdno affect every
        /// later read.
        /// </summary>
        private readonly shygqn tokenizer;
        /// <summary>
        /// Shared across nested walkTokens calls; each container records the stack height before
        /// walking and takes back only what was pushed after it.
        /// </summary>
        private readonly shygqv stack;

        /// <summary>
        /// Reuses the document's own tokenizer, so this parser and the document share one read
        /// position.
        /// </summary>
        public shygqo(shygog document)
        {
            this.document = document;
            this.tokenizer = document.rgqjky;
            this.stack = new shygqv();
        }

        /// <summary>
        /// Reads from the given stream through a separate tokenizer, while created values still
        /// belong to document.
        /// </summary>
        public shygqo(shygog document, System.IO.Stream inpuStrm)
        {
            this.document = document;
            this.tokenizer = new shygqn(inpuStrm);
            this.stack = new shygqv();
        }

        /// <summary>
        /// Reads tokens until stopAt or the end token cydimdw and pushes one value per value token.
        /// A nested array or dictionary recurses through pfljhj or pfljhe, each of which walks to
        /// its own closing token, and the finished container is pushed as a single item.
        /// </summary>
        private void walkTokens(shygqm stopAt)
        {
            shygqm current;
            while ((current = NextToken()) != shygqm.cydimdw)
            {
                // Checked before the switch so the closing token itself is never pushed.
                if (current == stopAt)
                    return;
                switch (current)
                {
                    // This token pushes nothing.
                    case shygqm.rgqjll:
                        {
                            break;
                        }
                    case shygqm.cydidd:
                        {
                            // Pushes the shared shygos.rgqjll instance rather than a new value.
                            stack.amjaax(shygos.rgqjll);
                            break;
                        }
                    case shygqm.cycjfm:
                        {
                            stack.amjaax(new shygnz(tokenizer.jdrdnr));
                            break;
                        }
                    case shygqm.cycjfk:
                        {
                            stack.amjaax(new shygok(tokenizer.jdrdns));
                            break;
                        }
                    case shygqm.cycjfo:
                        {
                            stack.amjaax(new shygpk(tokenizer.jdrdnv));
                            break;
                        }
                    case shygqm.cycjfn:
                        {
                            stack.amjaax(new shygpd(tokenizer.jdrdnu));
                            break;
                        }
                    // These four token kinds all build shygpi from the token text and differ only
                    // in the shygph kind passed.
                    case shygqm.cydizd:
                        {
                            stack.amjaax(new shygpi(tokenizer.jdrdnq, shygph.ckubso));
                            break;
                        }
                    case shygqm.cydizf:
                        {
                            stack.amjaax(new shygpi(tokenizer.jdrdnq, shygph.cydiza));
                            break;
                        }
                    case shygqm.cydize:
                        {
                            stack.amjaax(new shygpi(tokenizer.jdrdnq, shygph.cydizb));
                            break;
                        }
                    case shygqm.cydizg:
                        {
                            stack.amjaax(new shygpi(tokenizer.jdrdnq, shygph.cydizc));
                            break;
                        }
                    case shygqm.cycjfl:
                        {
                            stack.amjaax(new shygop(tokenizer.jdrdnq));
                            break;
                        }
                    // Treats the two items at stack offsets 0 and -1 as object number and
                    // generation and calls amjaaw with a count of 2. It uses the document's
                    // existing entry for that pair if there is one, a fresh shygtu at offset 0
                    // when rgqjkx.ynwcez is set, and the shared rgqjll value otherwise. For the
                    // numbers 12 and 0 the lookup key is shygoy(12, 0).
                    case shygqm.cyeemb:
                        {
                            int objectNumber = stack.amjaat(0),
                                generation = stack.amjaat(-1);

                            var splitPair = new shygoy(objectNumber, generation);
                            shygtu hint = document.rgqjkx[splitPair];
                            if (hint != null)
                                stack.amjaaw(hint, 2);
                            else if (document.rgqjkx.ynwcez)
                                stack.amjaaw(new shygtu(splitPair, 0), 2);
                            else
                                stack.amjaaw(shygos.rgqjll, 2);
                            break;
                        }
                    case shygqm.cycjfi:
                        {
                            // The nested array is parsed completely before it is pushed, so the
                            // outer container sees one item.
                            var array = new shygny(document);
                            pfljhj(array, false);
                            stack.amjaax(array);
                            break;
                        }
                    case shygqm.cycjfa:
                        {
                            var dict = new shygof(document);
                            pfljhe(dict, false);
                            stack.amjaax(dict);
                            break;
                        }
                    case shygqm.cymixl:
                        throw new NotImplementedException();
                    // An unrecognised token makes the walk skip ahead to stopAt and return; values
                    // already pushed stay on the stack for the caller to collect.
                    default:
                        {
                            SkipTo(stopAt);
                            return;
                        }
                }
            }
            // Reached only when the input ends before stopAt appears.
            shyhbg.ptrsti(shyhme.dpdmfv("", 58140), false);
        }

        private int ReadInt()
        {
            return this.ReadInt(false);
        }

        /// <summary>
        /// Returns the integer if the next token is a number token. For a cydihz token it reads an
        /// object header and an integer, consumes one more token, and restores jdrdno but not the
        /// current token.
        /// </summary>
        private int ReadInt(bool flag)
        {
            shygqm token = tokenizer.ukbwlg();
            if (token == shygqm.cycjfk)
                return tokenizer.jdrdns;
            // Any other token yields 0, so a caller cannot tell a missing number from a real zero.
            if (token != shygqm.cydihz)
                return 0;

            int position = tokenizer.jdrdno;
            ReadObjectHeader(null);
            int retVal = ReadInt();
            ConsumeToken(shygqm.cydizb);
            tokenizer.jdrdno = position;
            return retVal;
        }

        /// <summary>
        /// Returns the next token's text; when the token is not cyeemc the text is also passed to
        /// shyhbg.ptrsth.
        /// </summary>
        private string ReadName()
        {
            string retVal;
            if (NextToken(out retVal) != shygqm.cyeemc)
                shyhbg.ptrsth(retVal);
            return retVal;
        }

        /// <summary>
        /// Reads two integers and one keyword token; with a null ajjn the header is read only to
        /// move past it.
        /// </summary>
        private void ReadObjectHeader(shygox ajjn)
        {
            int key = this.ReadInt();
            int val = this.ReadInt();
            ConsumeToken(shygqm.cydiia);
            if (ajjn != null)
                ajjn.xjbnaj(key, val);
        }

        /// <summary>
        /// Gets the byte count through pfljha, which may resolve a reference, then skips one token
        /// and reads that many raw bytes. The bytes are wrapped with ajjq and stored as its qhavni.
        /// </summary>
        private void ReadStreamData(shygof ajjq)
        {
            int length = pfljha(ajjq);
            NextToken();
            var data = new shygof.ifvygc(tokenizer.ukbwla(length), ajjq);
            ConsumeToken(shygqm.cydill);
            ajjq.qhavni = data;
        }

        /// <summary>
        /// Returns the next token without comparing it to stateReq. The argument matters only for
        /// cydill, where characters are first skipped until ukbwky peeks the character from
        /// shyhmb.dpdmfl(210).
        /// </summary>
        private shygqm ConsumeToken(shygqm stateReq)
        {
            if (stateReq == shygqm.cydill)
            {
                while (tokenizer.ukbwky() != shyhmb.dpdmfl(210))
                    tokenizer.ukbwkx(false);
            }
            return tokenizer.ukbwlg();
        }

        /// <summary>
        /// Returns the next token; when its text differs from shtntm, the text is passed to
        /// shyhbg.ptrsth.
        /// </summary>
        private shygqm ReadExpected(string shtntm)
        {
            var result = tokenizer.ukbwlg();
            if (shtntm != tokenizer.jdrdnq)
                shyhbg.ptrsth(tokenizer.jdrdnq);
            return result;
        }

        /// <summary>
        /// Called with a number token already read, which supplies the object number; the
        /// generation and a keyword follow. The stream object is registered in table before its
        /// dictionary is parsed, so references met while parsing can already find it.
        /// </summary>
        private shygud ReadCrossReferenceStream(shygsu table)
        {
            int objectID = tokenizer.jdrdns;
            int gen = ReadInt();
            ConsumeToken(shygqm.cydiia);

            var splitPair = new shygoy(objectID, gen);
            var stream = new shygst(document);
            var hint = new shygtu((shygox)stream);
            hint.jtxyrq = splitPair;
            hint.jtxyrt = stream;
            table.rbxslr(hint);

            ConsumeToken(shygqm.cycjfa);
            pfljhe(stream, false);
            ReadStreamData(stream);
            ConsumeToken(shygqm.cydiic);

            // Reads an integer entry count, an optional index array and a field-width array from
            // the stream's dictionary.
            int size = stream.qhavnh.rkkekr(shyhme.dpdmfv("", 61329));
            var index = stream.qhavnh.rkkele(shyhme.dpdmfv("", 62241)) as shygny;
            var widths = (shygny)stream.qhavnh.rkkele(shyhme.dpdmfv("", 62332));
            // A fourth entry is read and its result is not kept.
            stream.qhavnh.rkkekr(shyhme.dpdmfv("", 63499));
            byte[] data = stream.qhavni.bnrhme;

            int sectionCount;
            int[][] sections;
            // With no index array there is one section that starts at 0 and holds size entries.
            if (index == null)
            {
                sectionCount = 1;
                sections = new int[sectionCount][];
                sections[0] = new[] { 0, size };
            }
            else
            {
                // The index array holds (start, count) pairs, so four items give two sections;
                // integer division drops a trailing odd item.
                sectionCount = index.bnjiwy.Count / 2;
                sections = new int[sectionCount][];
                for (int i = 0; i < sectionCount; i += 1)
                {
                    sections[i] = new[] { index.bnjiwy.hdgpxi(2 * i), index.bnjiwy.hdgpxi(2 * i + 1) };
                }
            }

            // Each row holds three fields of the given byte widths, and rowLength comes from
            // shygqp.duwkdg. rowCount is 0 when rowLength is not positive, a width is negative or
            // there is no data. With rowLength 4 and 40 bytes of data there are 10 rows.
            int[] fieldWidths = { widths.bnjiwy.hdgpxi(0), widths.bnjiwy.hdgpxi(1), widths.bnjiwy.hdgpxi(2) };
            int rowLength = shygqp.duwkdg(fieldWidths);
            int rowCount = rowLength > 0 && fieldWidths.All(w => w >= 0) && data != null
                ? data.Length / rowLength
                : 0;

            // One row counter runs across all sections, and a section's count is cut short once
            // the data runs out.
            int row = -1;
            for (int section = 0; section < sectionCount; section += 1)
            {
                int count = sections[section][1];
                for (int i = 0; i < count && row + 1 < rowCount; i += 1)
                {
                    row += 1;
                    var entry = default(shygst.uhlowl);
                    // Fields are read at the row start plus the widths before them. For widths 1,
                    // 2, 1 (rowLength 4), row 2 reads at bytes 8, 9 and 11.
                    entry.wqwayh = shygqp.duwkdf(data, row * rowLength, fieldWidths[0]);
                    entry.wqwayi = shygqp.duwkdf(data, row * rowLength + fieldWidths[0], fieldWidths[1]);
                    entry.wqwayj = shygqp.duwkdf(data, row * rowLength + fieldWidths[0] + fieldWidths[1], fieldWidths[2]);
                    stream.rgqjns.Add(entry);

                    // Only type-1 rows add table entries. The second field is a byte offset:
                    // pfljhm moves there and reads the object number and generation, and an
                    // existing entry is never replaced.
                    if (entry.wqwayh == 1)
                    {
                        int offset = (int)entry.wqwayi;
                        var query = pfljhm(offset);
                        if (!table.rbxslu(query))
                            table.rbxslr(new shygtu(query, offset));
                    }
                }
            }
            return stream;
        }

        /// <summary>
        /// A pfliec token starts the numeric table form, and a number token starts the stream form;
        /// any other first token returns null.
        /// </summary>
        private shygud ReadCrossReference(shygsu table)
        {
            var token = NextToken();
            if (token != shygqm.pfliec)
                return token == shygqm.cycjfk ? ReadCrossReferenceStream(table) : null;

            while (true)
            {
                token = NextToken();
                // Each subsection gives a first object number and a count, then one line per
                // object with offset, generation and keyword. For first 5 and count 3, objects 5,
                // 6 and 7 are read.
                if (token == shygqm.cycjfk)
                {
                    int first = tokenizer.jdrdns;
                    int count = ReadInt();
                    for (int objectID = first; objectID < first + count; objectID += 1)
                    {
                        int offset = ReadInt();
                        int gen = ReadInt();
                        ConsumeToken(shygqm.cydile);
                        string id = tokenizer.jdrdnq;
                        // Object 0 is skipped, and only lines whose keyword text matches the fixed
                        // string are recorded; entries already in the table are kept.
                        if (objectID != 0 && id == shyhme.dpdmfv("", 59717))
                        {
                            var query = new shygoy(objectID, gen);
                            if (!table.rbxslu(query))
                                table.rbxslr(new shygtu(query, offset));
                        }
                    }
                }
                else if (token == shygqm.cythiw)
                {
                    ConsumeToken(shygqm.cycjfa);
                    var trailer = new shygud(document);
                    pfljhe(trailer, false);
                    return trailer;
                }
                else
                {
                    // Any other token's text is passed to shyhbg.ptrsth.
                    shyhbg.ptrsth(tokenizer.jdrdnq);
                }
            }
        }

        /// <summary>
        /// Restores both the position and the current token, so a later jcckob read matches what
        /// was seen before the jump.
        /// </summary>
        private void RestoreState(ParserState state)
        {
            tokenizer.jdrdno = state.Position;
            tokenizer.jdrdnp = state.Token;
        }

        private ParserState SaveState()
        {
            return new ParserState()
            {
                Position = tokenizer.jdrdno,
                Token = tokenizer.jdrdnp
            };
        }

        private shygqm NextToken()
        {
            return tokenizer.ukbwlg();
        }

        private shygqm NextToken(out string outTok)
        {
            var retTok = tokenizer.ukbwlg();
            outTok = tokenizer.jdrdnq;
            return retTok;
        }

        /// <summary>
        /// For cydiim it scans raw characters for a fixed string; for any other token it reads
        /// tokens until stopAt or the end token.
        /// </summary>
        private shygqm SkipTo(shygqm stopAt)
        {
            if (stopAt == shygqm.cydiim)
                return consumeString(shyhme.dpdmfv("", 59478), stopAt);

            shygqm token;
            do
            {
                token = NextToken();
            }
            while (token != stopAt && token != shygqm.cydimdw);
            return token;
        }

        /// <summary>
        /// Compares characters one at a time against text. A mismatch resets the match count, and
        /// hitting the character from shyhmb.dpdmfl(247) returns the end token.
        /// </summary>
        private shygqm consumeString(string text, shygqm initToken)
        {
            int length = text.Length;
            int matched = 0;
            char current;
            while ((current = tokenizer.ukbwkx(true)) != shyhmb.dpdmfl(247))
            {
                if (current != text[matched])
                {
                    matched = 0;
                    continue;
                }
                // With text of length 3, the third matching character makes matched + 1 equal 3.
                // One more character is then consumed and initToken is returned.
                if (matched + 1 == length)
                {
                    tokenizer.ukbwkx(true);
                    return initToken;
                }
                matched += 1;
            }
            return shygqm.cydimdw;
        }

        /// <summary>
        /// Returns a stream's byte length. The first key checked must be absent, and a direct
        /// shygok value is converted as is. A reference is resolved by parsing the object it points
        /// to. The position is saved and restored around that parse because pfljhl seeks.
        /// </summary>
        internal int pfljha(shygof ajka)
        {
            if (ajka.qhavnh[shyhme.dpdmfv("", 62624)] != null)
                throw new NotImplementedException(shyhme.dpdmfv("", 59635));

            shygom lengthValue = ajka.qhavnh[shyhme.dpdmfv("", 58074)];
            if (lengthValue is shygok)
                return Convert.ToInt32(lengthValue);

            var dat = lengthValue as shygtu;
            if (dat == null)
                throw new InvalidOperationException(shyhme.dpdmfv("", 63297));

            var state = SaveState();
            var resolved = this.pfljhl(null, dat.jtxyrq, false, false) as shygol;
            this.RestoreState(state);

            // A resolved value that is not a shygol counts as length 0.
            int length = resolved != null ? resolved.bowokl : 0;
            // Writes the number back over the reference, so later calls skip the lookup.
            ajka.qhavnh[shyhme.dpdmfv("", 58074)] = new shygok(length);
            return length;
        }

        /// <summary>
        /// Fixed positions: year at 2–5, month at 6–7, day at 8–9, time at 10–15, offset sign at
        /// 16, offset hours at 17–18 and minutes at 20–21. The sample below has length 23, so every
        /// branch runs, and its '+' adds a 7-hour span.
        /// </summary>
        internal static System.DateTime pfljhb(string dtInput, System.DateTime dtDefault)
        {
            var dtOutput = dtDefault;
            try
            {
                //D:20140817102857+07'00'
                if (dtInput.StartsWith(shyhme.dpdmfv("", 61605)))
                {
                    int year, month, day, hour, min, sec, offHr, offMin;
                    int len = dtInput.Length;

                    char nextChar = 'Z';
                    year = Int32.Parse(dtInput.Substring(2, 4));
                    month = day = hour = min = sec = offHr = offMin = 0;
                    if (len >= 10)
                    {
                        month = int.Parse(dtInput.Substring(6, 2));
                        day = Int32.Parse(dtInput.Substring(8, 2));
                        if (len >= 16)
                        {
                            hour = Int32.Parse(dtInput.Substring(10, 2));
                            min = int.Parse(dtInput.Substring(12, 2));
                            sec = int.Parse(dtInput.Substring(14, 2));
                            if (len >= 22)
                            {
                                nextChar = dtInput[16];
                                if (nextChar != 'Z')
                                {
                                    offHr = int.Parse(dtInput.Substring(17, 2));
                                    offMin = int.Parse(dtInput.Substring(20, 2));
                                }
                            }
                        }
                    }

                    // Clamps month to 1–12 and day to at least 1, so a year-only input still
                    // builds a valid DateTime.
                    month = (Math.Min(Math.Max(month, 1), 12));
                    day = Math.Max(day, 1);

                    dtOutput = new DateTime(year, month, day, hour, min, sec);
                    if (nextChar != 'Z')
                    {
                        TimeSpan ts = new TimeSpan(offHr, offMin, 0);
                        if (nextChar == '+')
                            dtOutput = dtOutput.Add(ts);
                        else
                            dtOutput = dtOutput.Subtract(ts);
                    }
                }
                else
                {
                    // Input without the prefix goes to DateTime.TryParse with the invariant
                    // culture.
                    DateTime.TryParse(dtInput, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtOutput);
                }
            }
            catch (Exception) { } //return system default
            return dtOutput;
        }

        /// <summary>
        /// Looks up splitPair in rgqjkx.mhsixt and throws if it is absent. On first use it parses
        /// the object at jtxyrq into a shygts and caches it in jtxyrt, then lets that object
        /// resolve offset through ekfmrp.
        /// </summary>
        internal shygtu pfljhc(shygoy splitPair, int offset)
        {
            shygtu hint;
            if (!document.rgqjkx.mhsixt.TryGetValue(splitPair, out hint))
                throw new NotImplementedException(shyhme.dpdmfv("", 58598));
            if (hint.jtxyrt == null)
            {
                try
                {
                    shygts enc = new shygts((shygof)this.pfljhl(null, hint.jtxyrq, false, false));
                    hint.jtxyrt = enc;
                }
                catch (Exception) { throw; }
            }
            var ascii = hint.jtxyrt as shygts;
            if (ascii == null)
                ascii = new shygts((shygof)hint.jtxyrt);
            if (ascii == null)
                throw new Exception(shyhme.dpdmfv("", 62740));
            return ascii.ekfmrp(offset);
        }

        /// <summary>
        /// Moves to offset and parses with nested set, so no object header is expected; returns the
        /// result's vqoolw.
        /// </summary>
        internal shygtu pfljhd(int objectID, int offset)
        {
            var splitPair = new shygoy(objectID);
            this.tokenizer.jdrdno = offset;
            return pfljhl(null, splitPair, false, true).vqoolw;
        }

        /// <summary>
        /// Collects everything walkTokens pushes up to cydiim and reads the items as key/value
        /// pairs. Only shygop keys with a non-null value are stored, and a repeated key overwrites
        /// the earlier value. An odd item count leaves the last key without a value, so it is
        /// skipped.
        /// </summary>
        internal shygof pfljhe(shygof dict, bool resolve)
        {
            if (dict == null)
                dict = new shygof(document);
            int mark = stack.jftruy;
            walkTokens(shygqm.cydiim);
            int count = stack.jftruy - mark;
            shygom[] objectsToBeInstantiated = stack.amjaay(mark, count);
            // The same count is passed to amjaav after the items have been copied out.
            stack.amjaav(count);

            for (int i = 0; i < count; i = i + 2)
            {
                shygom ob = objectsToBeInstantiated.ElementAtOrDefault(i); //keyname
                shygom refVal = objectsToBeInstantiated.ElementAtOrDefault(i + 1); //value object

                if (ob is shygop && refVal != null)
                {
                    string strKeyName = ob.ToString();
                    // With resolve set, reference values are replaced by the result of pfljgo
                    // before they are stored.
                    if (resolve)
                        if (refVal is shygtu)
                            refVal = pfljgo((shygtu)refVal, true);
                    dict.qhavnh[strKeyName] = refVal;
                }
            }
            return dict;
        }

        /// <summary>
        /// Loads the entry the same way as pfljhc, then has the shygts object add its entries to
        /// rgqjkx through ekfmrq.
        /// </summary>
        internal void pfljhf(shygoy splitPair)
        {
            shygtu hint;
            if (!document.rgqjkx.mhsixt.TryGetValue(splitPair, out hint))
                throw new NotImplementedException(shyhme.dpdmfv("", 63131));
            if (hint.jtxyrt == null)
            {
                try
                {
                    shygts enc = new shygts((shygof)this.pfljhl(null, hint.jtxyrq, false, false));
                    hint.jtxyrt = enc;
                }
                catch (Exception) { throw; }
            }
            var ascii = hint.jtxyrt as shygts;
            if (ascii == null)
                ascii = new shygts((shygof)hint.jtxyrt);
            if (ascii == null)
                throw new Exception(shyhme.dpdmfv("", 62995));
            ascii.ekfmrq(document.rgqjkx);
        }

        /// <summary>
        /// Reads size integer pairs and adds predictor to the second of each. For size 2, predictor
        /// 10 and the input 3 4 5 6, the result is {3,14},{5,16}.
        /// </summary>
        internal int[][] pfljhg(int size, int predictor)
        {
            int w, h;
            int[][] retVal = new int[size][];
            for (int i = 0; i < size; i += 1)
            {
                w = ReadInt();
                h = ReadInt() + predictor;
                retVal[i] = new[] { w, h };
            }
            return retVal;
        }

        /// <summary>
        /// Moves to the stored offset and returns it; a negative offset leaves the position
        /// unchanged and returns it. pfljhl treats a returned value equal to the old position as
        /// nothing to read.
        /// </summary>
        public int pfljhi(shygoy splitPair)
        {
            int offset = document.rgqjkx[splitPair].jtxyrs;
            if (offset < 0)
                return tokenizer.jdrdno;

            tokenizer.jdrdno = offset;
            return offset;
        }

        /// <summary>
        /// Works like pfljhe but walks to cydizh and keeps every item in order, including nulls.
        /// </summary>
        public shygny pfljhj(shygny ajks,
            bool resolve)
        {
            if (ajks == null)
                ajks = new shygny(document);
            int mark = stack.jftruy;
            walkTokens(shygqm.cydizh);
            int count = stack.jftruy - mark;
            shygom[] ob = stack.amjaay(mark, count);
            stack.amjaav(count);

            for (int i = 0; i < count; i += 1)
            {
                var t = ob[i];
                if (resolve)
                {
                    if (t is shygtu)
                    {
                        t = pfljgo((shygtu)t, true);
                    }
                }
                ajks.bnjiwy.Add(t);
            }
            return ajks;
        }

        /// <summary>
        /// Builds a parser over the document's own tokenizer and reads one object with resolve and
        /// nested both off.
        /// </summary>
        public static shygox pfljhk(shygog cyclazz, shygoy splitPair)
        {
            if (cyclazz == null)
                throw new ArgumentNullException(shyhme.dpdmfv("", 63397));
            return new shygqo(cyclazz).pfljhl(null, splitPair, false, false);
        }

        /// <summary>
        /// Without nested it moves to the object, skips the two header numbers and consumes the
        /// keyword. It returns null when pfljhi reports no move, which also happens when the object
        /// starts at the current position. Arrays and dictionaries fall through to the stream
        /// check, while other values return right away and consume the closing token when not
        /// nested. Every result gets splitPair's two numbers through xjbnaj.
        /// </summary>
        public shygox pfljhl(shygox buf, shygoy splitPair, bool resolve, bool nested)
        {
            if (!nested)
            {
                int position = tokenizer.jdrdno;
                if (pfljhi(splitPair) == position)
                    return null;
                ReadInt();
                ReadInt();
            }

            int offi = splitPair.oyftbr,
                offi2 = splitPair.oyftbp;
            if (!nested)
                this.ConsumeToken(shygqm.cydiia);

            var tok = NextToken();
            switch (tok)
            {
                case shygqm.cycjfi:
                    {
                        // A buf passed in is reused and cast to the container type, so it must
                        // match the token.
                        if (!(buf != null))
                            buf = new shygny(document);
                        buf = pfljhj((shygny)buf, resolve);
                        buf.xjbnaj(offi, offi2);
                        break;
                    }
                case shygqm.cycjfa:
                    {
                        if (!(buf != null))
                            buf = new shygof(document);
                        buf = pfljhe((shygof)buf, resolve);
                        buf.xjbnaj(offi, offi2);
                        break;
                    }
                case shygqm.cydidd:
                    {
                        buf = new shygot(document);
                        buf.xjbnaj(offi, offi2);
                        if (!nested)
                            ConsumeToken(shygqm.cydizb);
                        return buf;
                    }
                // Returns without consuming a closing token, even when not nested.
                case shygqm.cythaa:
                    {
                        buf = new shygot(document);
                        buf.xjbnaj(offi, offi2);
                        return buf;
                    }
                case shygqm.cycjfm:
                case shygqm.cydile:
                    {
                        // The value is true when the token text equals bool.TrueString, ignoring
                        // case under the current culture.
                        buf = new
                            shygoa(document, string.Compare(tokenizer.jdrdnq, bool.TrueString, StringComparison.CurrentCultureIgnoreCase) == 0);
                        buf.xjbnaj(offi, offi2);
                        if (!nested)
                            ConsumeToken(shygqm.cydizb);
                        return buf;
                    }
                case shygqm.cycjfk:
                    {
                        buf = new shygol(document, tokenizer.jdrdns);
                        buf.xjbnaj(offi, offi2);
                        if (!nested)
                            ConsumeToken(shygqm.cydizb);
                        return buf;
                    }
                case shygqm.cycjfo:
                    {
                        buf = new shygpl(document, tokenizer.jdrdnv);
                        buf.xjbnaj(offi, offi2);
                        if (!nested)
                            ConsumeToken(shygqm.cydizb);
                        return buf;
                    }
                case shygqm.cycjfn:
                    {
                        buf = new shygpe(document, tokenizer.jdrdnu);
                        buf.xjbnaj(offi, offi2);
                        if (!nested)
                            ConsumeToken(shygqm.cydizb);
                        return buf;
                    }
                case shygqm.cydizd:
                case shygqm.cydize:
                case shygqm.cydizf:
                case shygqm.cydizg:
                    {
                        buf = new shygpj(document, tokenizer.jdrdnq);
                        buf.xjbnaj(offi, offi2);
                        if (!nested)
                            ConsumeToken(shygqm.cydizb);
                        return buf;
                    }
                case shygqm.cycjfl:
                    {
                        buf = new shygoq(document, tokenizer.jdrdnq);
                        buf.xjbnaj(offi, offi2);
                        if (!nested)
                            ConsumeToken(shygqm.cydizb);
                        return buf;
                    }
                // Parses again from the current position as a nested object, with no header read.
                case shygqm.rcfdvb:
                    {
                        buf = pfljhl(buf, splitPair, resolve, true);
                        return buf;
                    }
                default:
                    {
                        shyhbg.ptrsth(tokenizer.jdrdnq);
                        break;
                    }
            }
            tok = NextToken();
            // A cydiic token after the body means raw bytes follow; buf is cast to a dictionary
            // here.
            if (tok == shygqm.cydiic)
            {
                var dict = (shygof)buf;
                // When the fixed key holds the fixed value and the dictionary's vqoolw is not
                // document.rgqjlg, the object is dropped and null is returned.
                if (dict.qhavnh.ContainsKey(shyhme.dpdmfv("", 59292)))
                {
                    if (dict.qhavnh.rkkelc(shyhme.dpdmfv("", 59292)) == shyhme.dpdmfv("", 60539)
                        && (object)dict.vqoolw != (object)document.rgqjlg)
                        return null;
                }
                int streamLen = pfljha(dict);
                // A length greater than tokenizer.jdrdnn returns null before any bytes are read.
                if (streamLen > tokenizer.jdrdnn)
                    return null;

                var streamBuffer = new shygof.ifvygc(tokenizer.ukbwla(streamLen), dict);
                // When no bytes were read, the dictionary is returned without stream data or the
                // trailing tokens.
                if (streamBuffer.bnrhmd <= 0)
                    return buf;
                dict.qhavni = streamBuffer;
                ConsumeToken(shygqm.cydill);
                tok = NextToken();
            }

            // Outside nested reads the closing token must be cydizb; otherwise its text is
            // reported through shyhbg.ptrsti.
            if (!nested && tok != shygqm.cydizb)
                shyhbg.ptrsti(shygme.jpcvnx(tokenizer.jdrdnq), true);
            return buf;
        }

        /// <summary>
        /// Uses objectCount as a position: moves there and reads two integers as object number and
        /// generation.
        /// </summary>
        public shygoy pfljhm(int objectCount)
        {
            tokenizer.jdrdno = objectCount;
            int objectID = this.ReadInt();
            int generation = this.ReadInt();
            var tabEntries = new shygoy(objectID, generation);
            return tabEntries;
        }

        /// <summary>
        /// The token the tokenizer last read.
        /// </summary>
        public shygqm jcckob
        {
            get { return tokenizer.jdrdnp; }
        }

        /// <summary>
        /// Snapshot used by SaveState and RestoreState so a lookup elsewhere in the input can
        /// return to where it started.
        /// </summary>
        private class ParserState
        {
            public int Position;
            public shygqm Token;
        }
    }
}
