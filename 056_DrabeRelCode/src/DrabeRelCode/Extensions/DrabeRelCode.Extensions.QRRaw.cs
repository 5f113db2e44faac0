/*
 * Parses PDF syntax into object trees, one token at a time from a shared lexer. ParseItems pushes
 * each scalar token onto an operand stack and parses nested arrays and dictionaries recursively.
 * ParseArray and ParseDictionary each take the stack items above the count they recorded at the
 * start, then pop them. ReadTrailer finds the cross-reference start near the end of the file and
 * follows the chain of classic tables and cross-reference streams, filling the context's table and
 * trailer. ParseObject seeks to an object's offset through that table and builds a typed object,
 * plus its stream bytes. Most methods move the lexer's Position; GetStreamLength saves and
 * restores it around nested parses.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Globalization;
    using System.Linq;

    internal sealed partial class PdfObjectParser
    {
        /// <summary>
        /// Shared document state: the cross-reference table, the trailer and the current
        /// cross-reference are read and written through it.
        /// </summary>
        private readonly PdfDocumentContext context;
        /// <summary>
        /// Every read advances this lexer's Position, so callers must position it before calling
        /// and must not expect it to be restored unless stated.
        /// </summary>
        private readonly PdfLexer lexer;
        /// <summary>
        /// Operand stack shared by nested collections; each ParseArray or ParseDictionary call only
        /// uses the slice above the stack count it recorded on entry.
        /// </summary>
        private readonly PdfObjectStack stack;

        /// <summary>
        /// Uses the context's own lexer, so this parser and any other parser built the same way
        /// share one read position.
        /// </summary>
        public PdfObjectParser(PdfDocumentContext context)
        {
            this.context = context;
            this.lexer = context.Lexer;
            this.stack = new PdfObjectStack();
        }

        /// <summary>
        /// Reads from a separate stream with its own lexer, while cross-reference lookups still go
        /// through the shared context.
        /// </summary>
        public PdfObjectParser(PdfDocumentContext context, System.IO.Stream stream)
        {
            this.context = context;
            this.lexer = new PdfLexer(stream);
            this.stack = new PdfObjectStack();
        }

        public PdfTokenKind CurrentToken
        {
            get
            {
                return this.lexer.Token;
            }
        }

        /// <summary>
        /// Pushes one stack item per value token until the terminator or end of file; a nested
        /// array or dictionary ends up as a single item. Any token kind not handled here stops the
        /// collection: the rest is skipped up to the terminator and the items pushed so far stay on
        /// the stack.
        /// </summary>
        private void ParseItems(PdfTokenKind terminator)
        {
            PdfTokenKind token;

            // The terminator check comes before the switch, so the closing token itself is
            // consumed but never pushed.
            while ((token = NextToken()) != PdfTokenKind.EndOfFile)
            {
                if (token == terminator)
                {
                    return;
                }

                switch (token)
                {
                    // Comments produce no item, so they cannot shift the key/value pairing of a
                    // dictionary.
                    case PdfTokenKind.Comment:
                        break;

                    case PdfTokenKind.Null:
                        this.stack.Push(PdfNullItem.Instance);
                        break;

                    case PdfTokenKind.Boolean:
                        this.stack.Push(new PdfBooleanItem(this.lexer.BooleanValue));
                        break;

                    case PdfTokenKind.Integer:
                        this.stack.Push(new PdfIntegerItem(this.lexer.IntegerValue));
                        break;

                    case PdfTokenKind.Real:
                        this.stack.Push(new PdfRealItem(this.lexer.RealValue));
                        break;

                    case PdfTokenKind.LongInteger:
                        this.stack.Push(new PdfLongItem(this.lexer.LongValue));
                        break;

                    case PdfTokenKind.LiteralString:
                        this.stack.Push(new PdfStringItem(this.lexer.Text, PdfStringKind.Literal));
                        break;

                    case PdfTokenKind.HexString:
                        this.stack.Push(new PdfStringItem(this.lexer.Text, PdfStringKind.Hexadecimal));
                        break;

                    case PdfTokenKind.UnicodeString:
                        this.stack.Push(new PdfStringItem(this.lexer.Text, PdfStringKind.Unicode));
                        break;

                    case PdfTokenKind.BinaryString:
                        this.stack.Push(new PdfStringItem(this.lexer.Text, PdfStringKind.Binary));
                        break;

                    case PdfTokenKind.Name:
                        this.stack.Push(new PdfNameItem(this.lexer.Text));
                        break;

                    // A reference token follows its object number and generation, which were
                    // already pushed as two integers. Both are read from the stack without
                    // popping, and ReplaceTop then swaps those two items for one. Example: "12 0
                    // R" pushes 12 and 0, then replaces them with the entry for object (12, 0).
                    case PdfTokenKind.Reference:
                    {
                        int number = this.stack.PeekInteger(EncodedNumbers.Get(0));
                        int generation = this.stack.PeekInteger(-1);
                        PdfObjectId id = new PdfObjectId(number, generation);
                        PdfCrossReferenceEntry entry = this.context.CrossReferences[id];

                        if (entry != null)
                        {
                            // Known objects keep their shared table entry, so every reference to
                            // the same id resolves to the same entry instance.
                            this.stack.ReplaceTop(entry, 2);
                        }
                        else if (this.context.CrossReferences.IsRebuilding)
                        {
                            // While the table is being rebuilt, an unknown id gets a placeholder
                            // entry at offset 0, so the reference survives instead of collapsing
                            // to null.
                            entry = new PdfCrossReferenceEntry(id, 0);
                            this.stack.ReplaceTop(entry, 2);
                        }
                        else
                        {
                            // An unknown id outside a rebuild becomes the null item, but it still
                            // consumes both integers so the stack stays aligned.
                            this.stack.ReplaceTop(PdfNullItem.Instance, 2);
                        }
                    }
                        break;

                    case PdfTokenKind.BeginArray:
                    {
                        PdfArray array = new PdfArray(this.context);
                        // The array's items are pushed and popped inside ParseArray before the
                        // array itself is pushed, so the enclosing collection sees exactly one
                        // item.
                        ParseArray(array, false);
                        this.stack.Push(array);
                    }
                        break;

                    case PdfTokenKind.BeginDictionary:
                    {
                        PdfDictionary dictionary = new PdfDictionary(this.context);
                        ParseDictionary(dictionary, false);
                        this.stack.Push(dictionary);
                    }
                        break;

                    case PdfTokenKind.BeginProcedure:
                        // Procedures (content-stream braces) are not supported here and abort the
                        // whole parse.
                        throw new NotSupportedException();

                    default:
                        // Unexpected tokens end this collection early; the items collected so far
                        // are kept by the caller.
                        SkipTo(terminator);
                        return;
                }
            }

            // Reached only when end of file comes before the terminator; the false flag is passed
            // through to the error reporter.
            PdfParseErrors.Report(EncodedStrings.Get("", 57851), false);
        }

        private int ReadInteger()
        {
            return ReadInteger(false);
        }

        /// <summary>
        /// An integer token returns its value. Any other token except Indirect returns 0, so
        /// callers cannot tell a missing number from a real zero. For Indirect, an object header,
        /// an integer and the end-object token are read, and the lexer is then put back just after
        /// the Indirect token.
        /// </summary>
        private int ReadInteger(bool strict)
        {
            PdfTokenKind token = this.lexer.NextToken();

            if (token == PdfTokenKind.Integer)
            {
                return this.lexer.IntegerValue;
            }

            if (token != PdfTokenKind.Indirect)
            {
                return 0;
            }

            int position = this.lexer.Position;
            ReadObjectHeader(null);
            int value = ReadInteger();
            MoveNext(PdfTokenKind.EndObject);
            this.lexer.Position = position;
            return value;
        }

        /// <summary>
        /// The token text is returned whether or not the token was a name.
        /// </summary>
        private string ReadName()
        {
            string text;
            PdfTokenKind token = NextToken(out text);

            if (token != PdfTokenKind.Name)
            {
                PdfParseErrors.UnexpectedToken(text);
            }

            return text;
        }

        /// <summary>
        /// Consumes "number generation obj". The id is applied only when a target object is given;
        /// with null the header is just skipped.
        /// </summary>
        private void ReadObjectHeader(PdfObject obj)
        {
            int number = ReadInteger();
            int generation = ReadInteger();
            MoveNext(PdfTokenKind.Object);

            if (obj != null)
            {
                obj.SetObjectId(number, generation);
            }
        }

        /// <summary>
        /// Reads the raw stream bytes starting at the current lexer position. Use it only after the
        /// stream keyword has been consumed.
        /// </summary>
        private void ReadStreamData(PdfDictionary dictionary)
        {
            // The length may come from an indirect object; GetStreamLength keeps the lexer
            // position in that case.
            int length = GetStreamLength(dictionary);

            // The bound is the whole file length, not the bytes left after the current position.
            if (length < 0 || length > this.lexer.Length)
            {
                throw new InvalidOperationException("Stream length is outside the bounds of the file.");
            }

            PdfDictionary.StreamData data = new PdfDictionary.StreamData(this.lexer.ReadBytes(length), dictionary);
            dictionary.Stream = data;
            // Consumes the end-stream keyword and then one more token, which is normally the end
            // of the object.
            MoveNext(PdfTokenKind.EndStream);
            NextToken();
        }

        /// <summary>
        /// The expected kind only changes behaviour for EndStream: if the next character is not the
        /// compared one, a single character is consumed first, so the keyword is found after stream
        /// data. The returned token is not compared with expected; callers that care inspect it.
        /// </summary>
        private PdfTokenKind MoveNext(PdfTokenKind expected)
        {
            if (expected == PdfTokenKind.EndStream && this.lexer.PeekChar() != EncodedNumbers.Get(210))
            {
                this.lexer.ReadChar(false);
            }

            return this.lexer.NextToken();
        }

        /// <summary>
        /// Compares the token's text rather than its kind, so any token kind with matching text is
        /// accepted.
        /// </summary>
        private PdfTokenKind ExpectText(string text)
        {
            PdfTokenKind token = this.lexer.NextToken();

            if (text != this.lexer.Text)
            {
                PdfParseErrors.UnexpectedToken(this.lexer.Text);
            }

            return token;
        }

        /// <summary>
        /// Must be called when the current token is the stream object's number. The method reads
        /// the generation, the obj keyword and the opening of the dictionary, then the dictionary
        /// and stream data. The stream is returned as the trailer, since the cross-reference stream
        /// also carries the trailer keys.
        /// </summary>
        private PdfTrailer ParseCrossReferenceStream(PdfCrossReferenceTable table)
        {
            int number = this.lexer.IntegerValue;
            int generation = ReadInteger();
            PdfObjectId id = new PdfObjectId(number, generation);

            MoveNext(PdfTokenKind.Object);
            MoveNext(PdfTokenKind.BeginDictionary);

            PdfCrossReferenceStream stream = new PdfCrossReferenceStream(this.context);
            ParseDictionary(stream, false);
            MoveNext(PdfTokenKind.Stream);
            ReadStreamData(stream);

            // The stream itself is registered first, so its own id resolves to the already parsed
            // object.
            PdfCrossReferenceEntry streamEntry = new PdfCrossReferenceEntry(stream);
            streamEntry.Id = id;
            streamEntry.Object = stream;
            table.Add(streamEntry);

            stream.Items.GetInteger(EncodedStrings.Get("", 58688));
            // The size value gives the entry count when no index array is present.
            int size = stream.Items.GetInteger(EncodedStrings.Get("", 61989));
            PdfArray index = stream.Items.GetItem(EncodedStrings.Get("", 62780)) as PdfArray;
            PdfArray widths = (PdfArray)stream.Items.GetItem(EncodedStrings.Get("", 59182));
            byte[] data = stream.Stream.Value;

            int sectionCount;
            int[][] sections;
            int entryCount = 0;

            // Without an index array there is one section covering all entries from object 0.
            if (index == null)
            {
                sectionCount = 1;
                sections = new int[sectionCount][];
                sections[0] = new int[] { 0, size };
                entryCount = size;
            }
            else
            {
                // Each consecutive pair in the index array is (first number, count); integer
                // division drops an odd trailing element. Example: [0 5 10 3] gives two sections
                // with 5 and 3 entries.
                sectionCount = index.Items.Count / 2;
                sections = new int[sectionCount][];

                for (int section = 0; section < sectionCount; section++)
                {
                    sections[section] = new int[]
                    {
                        index.Items.GetInteger(2 * section),
                        index.Items.GetInteger(2 * section + 1)
                    };
                    entryCount += sections[section][1];
                }
            }

            // Exactly three field widths are read; a zero width passes this check, but a negative
            // one or a non-positive row length is rejected.
            int[] fieldWidths = new int[]
            {
                widths.Items.GetInteger(0),
                widths.Items.GetInteger(1),
                widths.Items.GetInteger(2)
            };
            if (fieldWidths[0] < 0 || fieldWidths[1] < 0 || fieldWidths[2] < 0)
            {
                throw new InvalidOperationException("Cross-reference stream field widths are invalid.");
            }

            int rowLength = PdfBinary.RowLength(fieldWidths);

            if (rowLength <= 0)
            {
                throw new InvalidOperationException("Cross-reference stream field widths are invalid.");
            }

            // Only whole rows count; trailing bytes shorter than one row are ignored.
            int rowCount = data.Length / rowLength;

            // Row starts before the first row and is advanced before each read. If the sections
            // declare more entries than the data holds, the method returns early with the entries
            // read so far. Example: rowLength 4 and 10 data bytes give rowCount 2, so a third
            // entry stops the loop.
            int row = -1;

            for (int section = 0; section < sectionCount; section++)
            {
                int count = sections[section][1];

                for (int i = 0; i < count; i++)
                {
                    if (row + 1 >= rowCount)
                    {
                        return stream;
                    }

                    row++;

                    PdfCrossReferenceStream.Entry entry = default(PdfCrossReferenceStream.Entry);
                    // Each field starts after the widths of the fields before it: the type at the
                    // row start, the offset after the first width and the generation after the
                    // first two.
                    entry.Type = PdfBinary.ReadNumber(data, row * rowLength, fieldWidths[0]);
                    entry.Offset = PdfBinary.ReadNumber(data, row * rowLength + fieldWidths[0], fieldWidths[1]);
                    entry.Generation = PdfBinary.ReadNumber(data, row * rowLength + fieldWidths[0] + fieldWidths[1], fieldWidths[2]);
                    stream.CrossReferenceEntries.Add(entry);

                    // Only type 1 entries are added to the table. The object id is read from the
                    // file at the entry's offset, not computed from the section's first number,
                    // and that read moves the lexer. An id already in the table is kept, so
                    // sections read earlier (newer ones in the trailer chain) win.
                    if (entry.Type == 1)
                    {
                        int offset = (int)entry.Offset;
                        PdfObjectId objectId = ReadObjectId(offset);

                        if (!table.Contains(objectId))
                        {
                            table.Add(new PdfCrossReferenceEntry(objectId, offset));
                        }
                    }
                }
            }

            return stream;
        }

        /// <summary>
        /// Parses whatever starts at the current lexer position: a classic table introduced by the
        /// xref token, a cross-reference stream introduced by an integer, or nothing, which returns
        /// null.
        /// </summary>
        private PdfTrailer ParseCrossReferenceSection(PdfCrossReferenceTable table)
        {
            PdfTokenKind token = NextToken();

            if (token != PdfTokenKind.XRef)
            {
                if (token == PdfTokenKind.Integer)
                {
                    return ParseCrossReferenceStream(table);
                }

                return null;
            }

            while (true)
            {
                token = NextToken();

                if (token == PdfTokenKind.Integer)
                {
                    int first = this.lexer.IntegerValue;
                    // Each subsection header is "first count", followed by count lines of offset,
                    // generation and a keyword.
                    int count = ReadInteger();

                    // Example: first 3 and count 2 cover objects 3 and 4.
                    for (int number = first; number < first + count; number++)
                    {
                        int offset = ReadInteger();
                        int generation = ReadInteger();
                        MoveNext(PdfTokenKind.Keyword);
                        string kind = this.lexer.Text;

                        // Object 0 is skipped only after its three fields are consumed, which
                        // keeps the lexer aligned with the next line.
                        if (number == 0)
                        {
                            continue;
                        }

                        // Only lines whose keyword equals this string become entries; the rest are
                        // read and dropped.
                        if (kind == EncodedStrings.Get("", 57628))
                        {
                            PdfObjectId id = new PdfObjectId(number, generation);

                            // The first entry seen for an id wins, so entries from newer sections
                            // are not overwritten by older ones.
                            if (!table.Contains(id))
                            {
                                table.Add(new PdfCrossReferenceEntry(id, offset));
                            }
                        }
                    }
                }
                else if (token == PdfTokenKind.Trailer)
                {
                    // The trailer dictionary ends the table; the lexer is left right after it.
                    MoveNext(PdfTokenKind.BeginDictionary);
                    PdfTrailer trailer = new PdfTrailer(this.context);
                    ParseDictionary(trailer, false);
                    return trailer;
                }
                else
                {
                    PdfParseErrors.UnexpectedToken(this.lexer.Text);
                }
            }
        }

        /// <summary>
        /// Restores both position and current token, so code that inspects CurrentToken sees the
        /// state from before the nested parse.
        /// </summary>
        private void RestoreState(LexerState state)
        {
            this.lexer.Position = state.Position;
            this.lexer.Token = state.Token;
        }

        private LexerState SaveState()
        {
            return new LexerState() { Position = this.lexer.Position, Token = this.lexer.Token };
        }

        private PdfTokenKind NextToken()
        {
            return this.lexer.NextToken();
        }

        /// <summary>
        /// Text is captured right after the token is read, before any later read replaces it.
        /// </summary>
        private PdfTokenKind NextToken(out string text)
        {
            PdfTokenKind token = this.lexer.NextToken();
            text = this.lexer.Text;
            return token;
        }

        /// <summary>
        /// Dictionaries are skipped by scanning raw characters for a closing text, because nested
        /// content may not tokenize. Other terminators are skipped token by token; the result is
        /// the terminator or EndOfFile.
        /// </summary>
        private PdfTokenKind SkipTo(PdfTokenKind terminator)
        {
            if (terminator == PdfTokenKind.EndDictionary)
            {
                return SkipToText(EncodedStrings.Get("", 61764), terminator);
            }

            PdfTokenKind token;

            do
            {
                token = NextToken();
            }
            while (token != terminator && token != PdfTokenKind.EndOfFile);

            return token;
        }

        /// <summary>
        /// Character-level match of the given text; the counter goes back to 0 on any mismatch.
        /// Example with a two-character text: the first character matches, the second reaches the
        /// full length, and one more character is consumed before result is returned. The loop also
        /// stops on the sentinel character ReadChar returns, which yields EndOfFile.
        /// </summary>
        private PdfTokenKind SkipToText(string text, PdfTokenKind result)
        {
            int matched = 0;
            char current;

            while ((current = this.lexer.ReadChar(true)) != EncodedNumbers.Get(247))
            {
                if (current != text[matched])
                {
                    matched = 0;
                    continue;
                }

                if (matched + 1 == text.Length)
                {
                    this.lexer.ReadChar(true);
                    return result;
                }

                matched++;
            }

            return PdfTokenKind.EndOfFile;
        }

        /// <summary>
        /// Returns the stream's byte count. If the first key is present the stream is rejected as
        /// unsupported. A direct integer is returned as is, any value other than an integer or a
        /// reference throws, and a reference is parsed as an object.
        /// </summary>
        internal int GetStreamLength(PdfDictionary dictionary)
        {
            if (dictionary.Items[EncodedStrings.Get("", 63168)] != null)
            {
                throw new NotSupportedException(EncodedStrings.Get("", 62215));
            }

            PdfItem length = dictionary.Items[EncodedStrings.Get("", 58975)];

            if (length is PdfIntegerItem)
            {
                return Convert.ToInt32(length);
            }

            PdfCrossReferenceEntry reference = length as PdfCrossReferenceEntry;

            if (reference == null)
            {
                throw new InvalidOperationException(EncodedStrings.Get("", 58001));
            }

            // ParseObject seeks to the referenced object, so the lexer state is saved and restored
            // to continue reading the stream data at the right place.
            LexerState state = SaveState();
            PdfIntegerObject value = ParseObject(null, reference.Id, false, false) as PdfIntegerObject;
            RestoreState(state);

            // A referenced object that is not an integer yields 0.
            int result = value != null ? value.Value : 0;
            // The resolved length is written back as a direct integer, so later calls on the same
            // dictionary do not parse again.
            dictionary.Items[EncodedStrings.Get("", 58975)] = new PdfIntegerItem(result);
            return result;
        }

        /// <summary>
        /// Text that starts with the prefix is read by fixed positions after a two-character
        /// prefix. Year at 2..5, month at 6..7, day at 8..9, hour at 10..11, minute at 12..13,
        /// second at 14..15, the sign character at 16, offset hours at 17..18 and offset minutes at
        /// 20..21. Any exception leaves whatever result held at that point, which is defaultValue
        /// until the DateTime is built.
        /// </summary>
        internal static DateTime ParseDate(string text, DateTime defaultValue)
        {
            int year = 0;
            int month = 0;
            int day = 0;
            int hour = 0;
            int minute = 0;
            int second = 0;
            int offsetHours = 0;
            int offsetMinutes = 0;
            // Starts at the marker that means "no offset", so the offset step is skipped unless a
            // sign character is read.
            int sign = EncodedNumbers.Get(230);
            DateTime result = defaultValue;

            try
            {
                if (text.StartsWith(EncodedStrings.Get("", 61784)))
                {
                    int length = text.Length;

                    year = int.Parse(text.Substring(2, 4));
                    month = int.Parse(text.Substring(6, 2));
                    day = int.Parse(text.Substring(8, 2));

                    if (length >= 10)
                    {
                        hour = int.Parse(text.Substring(10, 2));
                        minute = int.Parse(text.Substring(12, 2));

                        if (length >= EncodedNumbers.Get(110))
                        {
                            second = int.Parse(text.Substring(14, 2));

                            // The assignment stores the sign character as its code; only
                            // characters that differ from the no-offset marker read the offset
                            // fields.
                            if (length >= 16 && (sign = text[16]) != EncodedNumbers.Get(230))
                            {
                                offsetHours = int.Parse(text.Substring(17, 2));
                                offsetMinutes = int.Parse(text.Substring(20, 2));
                            }
                        }
                    }

                    // The month is clamped into 1..12, but the day is not: an invalid day throws,
                    // is caught, and defaultValue is returned.
                    month = Math.Min(Math.Max(month, 1), 12);
                    result = new DateTime(year, month, day, hour, minute, second);

                    if (sign != EncodedNumbers.Get(230))
                    {
                        TimeSpan offset = new TimeSpan(offsetHours, offsetMinutes, 0);

                        // One sign character adds the offset and every other non-marker character
                        // subtracts it; the result is then labelled UTC.
                        if (sign == EncodedNumbers.Get(37))
                        {
                            result = result.Add(offset);
                        }
                        else
                        {
                            result = result.Subtract(offset);
                        }
                    }

                    result = DateTime.SpecifyKind(result, DateTimeKind.Utc);
                }
                else
                {
                    // A failed TryParse sets result to DateTime.MinValue, so defaultValue is not
                    // kept on this path.
                    DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// The containing stream must already be in the table. Its object is parsed on first use
        /// and cached in the entry as an object stream. An entry that already holds a plain
        /// dictionary is wrapped again on each call, and that wrapper is not stored.
        /// </summary>
        internal PdfCrossReferenceEntry GetCompressedEntry(PdfObjectId streamId, int index)
        {
            PdfCrossReferenceEntry entry;

            if (!this.context.CrossReferences.Entries.TryGetValue(streamId, out entry))
            {
                throw new NotSupportedException(EncodedStrings.Get("", 60378));
            }

            if (entry.Object == null)
            {
                entry.Object = new PdfObjectStream((PdfDictionary)ParseObject(null, entry.Id, false, false));
            }

            PdfObjectStream objectStream = entry.Object as PdfObjectStream;

            if (objectStream == null)
            {
                objectStream = new PdfObjectStream((PdfDictionary)entry.Object);
            }

            return objectStream.GetEntry(index);
        }

        /// <summary>
        /// The lexer must be positioned right after an object header: headerRead true means no
        /// seek, no header read and no end-object check. The id is built from the number alone.
        /// </summary>
        internal PdfCrossReferenceEntry ParseObjectAt(int number, int position)
        {
            PdfObjectId id = new PdfObjectId(number);
            this.lexer.Position = position;
            return ParseObject(null, id, false, true).Reference;
        }

        /// <summary>
        /// Call after the opening token of a dictionary has been consumed. Items are taken in
        /// pairs; a pair whose key is not a name, or whose value is missing, is dropped without
        /// shifting the pairs after it. An odd trailing key gets a null value and is dropped, and a
        /// repeated key keeps its last value.
        /// </summary>
        internal PdfDictionary ParseDictionary(PdfDictionary dictionary, bool resolveReferences)
        {
            if (dictionary == null)
            {
                dictionary = new PdfDictionary(this.context);
            }

            int start = this.stack.Count;
            ParseItems(PdfTokenKind.EndDictionary);
            int count = this.stack.Count - start;
            PdfItem[] items = this.stack.ToArray(start, count);
            this.stack.Pop(count);

            for (int i = 0; i < count; i += 2)
            {
                PdfItem key = items.ElementAtOrDefault(i);
                PdfItem value = items.ElementAtOrDefault(i + 1);

                if (!(key is PdfNameItem) || value == null)
                {
                    continue;
                }

                string name = key.ToString();

                if (resolveReferences && value is PdfCrossReferenceEntry)
                {
                    // With resolveReferences, each reference is swapped for what ResolveReference
                    // returns before it is stored.
                    value = ResolveReference((PdfCrossReferenceEntry)value, true);
                }

                dictionary.Items[name] = value;
            }

            return dictionary;
        }

        /// <summary>
        /// Same lazy setup as GetCompressedEntry, but every entry of the object stream is loaded
        /// into the document's cross-reference table.
        /// </summary>
        internal void LoadObjectStream(PdfObjectId streamId)
        {
            PdfCrossReferenceEntry entry;

            if (!this.context.CrossReferences.Entries.TryGetValue(streamId, out entry))
            {
                throw new NotSupportedException(EncodedStrings.Get("", 59942));
            }

            if (entry.Object == null)
            {
                entry.Object = new PdfObjectStream((PdfDictionary)ParseObject(null, entry.Id, false, false));
            }

            PdfObjectStream objectStream = entry.Object as PdfObjectStream;

            if (objectStream == null)
            {
                objectStream = new PdfObjectStream((PdfDictionary)entry.Object);
            }

            objectStream.ReadEntries(this.context.CrossReferences);
        }

        /// <summary>
        /// Reads count pairs and shifts each second number by offset. Example: offset 100 and input
        /// "5 20" give {5, 120}.
        /// </summary>
        internal int[][] ReadIntegerPairs(int count, int offset)
        {
            int[][] pairs = new int[count][];

            for (int i = 0; i < count; i++)
            {
                int first = ReadInteger();
                int second = ReadInteger() + offset;
                pairs[i] = new int[] { first, second };
            }

            return pairs;
        }

        /// <summary>
        /// Searches a tail window of the file for the last match of the marker string; the window
        /// size depends on the file length. If there is no match, the whole file is searched, and
        /// then an exception is thrown. Next, the offset that follows the marker is read and each
        /// section in the chain is parsed from there.
        /// </summary>
        internal PdfTrailer ReadTrailer()
        {
            int length = this.lexer.Length;
            int index;

            if (length >= EncodedNumbers.Get(3708))
            {
                index = this.lexer.ReadText(length - EncodedNumbers.Get(3709), EncodedNumbers.Get(3708)).LastIndexOf(EncodedStrings.Get("", 62897), StringComparison.Ordinal);
                // The lexer is placed at the match; if there was no match this is one before the
                // window start, but the fallback below overwrites it.
                this.lexer.Position = length - EncodedNumbers.Get(3709) + index;
            }
            else
            {
                index = this.lexer.ReadText(length - EncodedNumbers.Get(99), EncodedNumbers.Get(36)).LastIndexOf(EncodedStrings.Get("", 62897), StringComparison.Ordinal);
                this.lexer.Position = length - EncodedNumbers.Get(99) + index;
            }

            if (index == -1)
            {
                index = this.lexer.ReadText(0, length).LastIndexOf(EncodedStrings.Get("", 62897), StringComparison.Ordinal);
                this.lexer.Position = index;
            }

            if (index == -1)
            {
                throw new Exception(EncodedStrings.Get("", 61032));
            }

            MoveNext(PdfTokenKind.StartXRef);
            this.lexer.Position = ReadInteger();

            while (true)
            {
                // The first trailer parsed (the newest) becomes the document trailer; later ones
                // only add entries to the table.
                PdfTrailer trailer = ParseCrossReferenceSection(this.context.CrossReferences);

                if (this.context.Trailer == null)
                {
                    this.context.Trailer = trailer;
                }

                // The chain is followed through the previous-section offset until it is 0 or no
                // trailer is found.
                int previous = trailer != null ? trailer.Items.GetInteger(EncodedStrings.Get("", 62871)) : 0;

                if (previous == 0)
                {
                    break;
                }

                this.lexer.Position = previous;
            }

            if (this.context.Trailer == null)
            {
                // If no section gave a trailer, one more section is parsed at the current lexer
                // position.
                this.context.Trailer = ParseCrossReferenceSection(this.context.CrossReferences);
            }

            return this.context.Trailer;
        }

        /// <summary>
        /// Moves the lexer to the object's recorded offset. A negative offset leaves the lexer
        /// where it is and returns that position, which ParseObject treats as "not found".
        /// </summary>
        public int SeekToObject(PdfObjectId id)
        {
            int offset = this.context.CrossReferences[id].Offset;

            if (offset < 0)
            {
                return this.lexer.Position;
            }

            this.lexer.Position = offset;
            return offset;
        }

        /// <summary>
        /// Call after the opening token of an array has been consumed. Unlike dictionaries, every
        /// item is kept, including null items, in source order.
        /// </summary>
        public PdfArray ParseArray(PdfArray array, bool resolveReferences)
        {
            if (array == null)
            {
                array = new PdfArray(this.context);
            }

            int start = this.stack.Count;
            ParseItems(PdfTokenKind.EndArray);
            int count = this.stack.Count - start;
            PdfItem[] items = this.stack.ToArray(start, count);
            this.stack.Pop(count);

            for (int i = 0; i < count; i++)
            {
                PdfItem item = items[i];

                if (resolveReferences && item is PdfCrossReferenceEntry)
                {
                    item = ResolveReference((PdfCrossReferenceEntry)item, true);
                }

                array.Items.Add(item);
            }

            return array;
        }

        /// <summary>
        /// Parses with a new parser over the context's shared lexer, so the shared position ends
        /// after the object.
        /// </summary>
        public static PdfObject ReadObject(PdfDocumentContext context, PdfObjectId id)
        {
            if (context == null)
            {
                throw new ArgumentNullException(EncodedStrings.Get("", 57558));
            }

            return new PdfObjectParser(context).ParseObject(null, id, false, false);
        }

        /// <summary>
        /// Unless the header was already read, the method seeks to the id's offset and skips the
        /// two header integers. The numbers in the file are not checked, because the id always
        /// comes from the parameter. Scalars return at once after consuming the end-object token.
        /// Arrays and dictionaries go on to the stream check below.
        /// </summary>
        public PdfObject ParseObject(PdfObject obj, PdfObjectId id, bool resolveReferences, bool headerRead)
        {
            if (!headerRead)
            {
                int position = this.lexer.Position;

                // A seek that returns the starting position means the offset was negative, and the
                // object is reported as null.
                if (SeekToObject(id) == position)
                {
                    return null;
                }

                ReadInteger();
                ReadInteger();
            }

            int number = id.Number;
            int generation = id.Generation;

            if (!headerRead)
            {
                MoveNext(PdfTokenKind.Object);
            }

            PdfTokenKind token = NextToken();

            switch (token)
            {
                case PdfTokenKind.BeginArray:
                    obj = ParseArray(obj == null ? new PdfArray(this.context) : (PdfArray)obj, resolveReferences);
                    obj.SetObjectId(number, generation);
                    break;

                case PdfTokenKind.BeginDictionary:
                    obj = ParseDictionary(obj == null ? new PdfDictionary(this.context) : (PdfDictionary)obj, resolveReferences);
                    obj.SetObjectId(number, generation);
                    break;

                case PdfTokenKind.Null:
                    obj = new PdfNullObject(this.context);
                    obj.SetObjectId(number, generation);

                    if (!headerRead)
                    {
                        MoveNext(PdfTokenKind.EndObject);
                    }

                    return obj;

                // An object with no value is turned into a null object; the end-object token is
                // already consumed.
                case PdfTokenKind.EndObject:
                    obj = new PdfNullObject(this.context);
                    obj.SetObjectId(number, generation);
                    return obj;

                case PdfTokenKind.Boolean:
                // A keyword is read as a boolean: only text equal to "True", ignoring case, gives
                // true.
                case PdfTokenKind.Keyword:
                    obj = new PdfBooleanObject(this.context, string.Compare(this.lexer.Text, bool.TrueString, StringComparison.OrdinalIgnoreCase) == 0);
                    obj.SetObjectId(number, generation);

                    if (!headerRead)
                    {
                        MoveNext(PdfTokenKind.EndObject);
                    }

                    return obj;

                case PdfTokenKind.Integer:
                    obj = new PdfIntegerObject(this.context, this.lexer.IntegerValue);
                    obj.SetObjectId(number, generation);

                    if (!headerRead)
                    {
                        MoveNext(PdfTokenKind.EndObject);
                    }

                    return obj;

                case PdfTokenKind.Real:
                    obj = new PdfRealObject(this.context, this.lexer.RealValue);
                    obj.SetObjectId(number, generation);

                    if (!headerRead)
                    {
                        MoveNext(PdfTokenKind.EndObject);
                    }

                    return obj;

                case PdfTokenKind.LongInteger:
                    obj = new PdfLongObject(this.context, this.lexer.LongValue);
                    obj.SetObjectId(number, generation);

                    if (!headerRead)
                    {
                        MoveNext(PdfTokenKind.EndObject);
                    }

                    return obj;

                case PdfTokenKind.LiteralString:
                case PdfTokenKind.HexString:
                case PdfTokenKind.UnicodeString:
                case PdfTokenKind.BinaryString:
                    obj = new PdfStringObject(this.context, this.lexer.Text);
                    obj.SetObjectId(number, generation);

                    if (!headerRead)
                    {
                        MoveNext(PdfTokenKind.EndObject);
                    }

                    return obj;

                case PdfTokenKind.Separator:
                    // Parses again with headerRead true, so the recursive call neither checks nor
                    // consumes the end-object token.
                    obj = ParseObject(obj, id, resolveReferences, true);
                    return obj;

                case PdfTokenKind.Name:
                    obj = new PdfNameObject(this.context, this.lexer.Text);
                    obj.SetObjectId(number, generation);

                    if (!headerRead)
                    {
                        MoveNext(PdfTokenKind.EndObject);
                    }

                    return obj;

                default:
                    // After the report, the stream check below still runs, with obj possibly
                    // unchanged from the argument.
                    PdfParseErrors.UnexpectedToken(this.lexer.Text);
                    break;
            }

            token = NextToken();

            // A stream can only follow a dictionary; the cast fails if the container was an array.
            if (token == PdfTokenKind.Stream)
            {
                PdfDictionary dictionary = (PdfDictionary)obj;

                // A stream with this type is skipped unless it belongs to the cross-reference
                // currently being parsed.
                if (dictionary.Items.ContainsKey(EncodedStrings.Get("", 58325))
                    && dictionary.Items.GetName(EncodedStrings.Get("", 58325)) == EncodedStrings.Get("", 61394)
                    && !ReferenceEquals(dictionary.Reference, this.context.CurrentCrossReference))
                {
                    return null;
                }

                int length = GetStreamLength(dictionary);

                // Unlike ReadStreamData, an out-of-range length returns null here rather than
                // throwing.
                if (length < 0 || length > this.lexer.Length)
                {
                    return null;
                }

                PdfDictionary.StreamData data = new PdfDictionary.StreamData(this.lexer.ReadBytes(length), dictionary);
                dictionary.Stream = data;

                // An empty stream returns at once, without consuming the end-stream or end-object
                // tokens.
                if (data.Length <= 0)
                {
                    return obj;
                }

                MoveNext(PdfTokenKind.EndStream);
                token = NextToken();
            }

            // With headerRead the caller owns the end-object token, so it is not checked here.
            if (headerRead)
            {
                return obj;
            }

            if (token != PdfTokenKind.EndObject)
            {
                // The true flag is passed through to the error reporter.
                PdfParseErrors.Report(PdfMessages.UnexpectedToken(this.lexer.Text), true);
            }

            return obj;
        }

        /// <summary>
        /// Moves the lexer to position and reads "number generation"; the obj keyword after them is
        /// not read or checked.
        /// </summary>
        public PdfObjectId ReadObjectId(int position)
        {
            this.lexer.Position = position;
            int number = ReadInteger();
            int generation = ReadInteger();
            return new PdfObjectId(number, generation);
        }

        /// <summary>
        /// Snapshot of the lexer position and current token, so that nested parsing can be undone.
        /// </summary>
        private class LexerState
        {
            public int Position;
            public PdfTokenKind Token;
        }
    }
}
