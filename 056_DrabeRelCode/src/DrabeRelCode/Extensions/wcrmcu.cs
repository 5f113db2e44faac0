/*
 * Builds object trees from a token stream, using either the document's own lexer or a new lexer
 * over a given stream. ParseObject pushes each scanned value onto a shared stack. qrdcxh and
 * qrdcxm record the stack height, parse until their end token, then pop that slice and build a
 * dictionary or an array from it. qrdcxk finds a marker near the end of the input and reads a
 * StartXRef offset. It then follows the chain of cross-reference sections into the document's
 * table. qrdcxo seeks to a recorded position and reads an object header, body and optional stream.
 * Almost every method moves the shared lexer position, so callers that must resume use SaveState
 * and RestoreState.
 */
using System;
using System.Globalization;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    sealed partial class wcrmcu
    {
        /// <summary>
        /// Source of the cross-reference table (csaqpf), the trailer slot (csaqpl) and, in the
        /// first constructor, the lexer; every object built here is created against it.
        /// </summary>
        readonly wcrmam document;
        readonly wcrmct lexer;
        /// <summary>
        /// Operand stack shared by nested ParseObject calls; each container parse reads and removes
        /// only the entries above the height it recorded, so outer partial results stay intact.
        /// </summary>
        readonly wcrmdb stack;
        public wcrmcu(wcrmam document)
        {
            this.document = document;

            // Sharing the document's lexer means reads here move the same position other users of
            // the document see.
            this.lexer = document.csaqpg;

            this.stack = new wcrmdb();

        }
        public wcrmcu(wcrmam document, System.IO.Stream stream)
        {
            this.document = document;

            // A private lexer over the stream keeps positions independent of the document's lexer.
            this.lexer = new wcrmct(stream);

            this.stack = new wcrmdb();

        }
        /// <summary>
        /// Pushes one stack entry per value until the stop token is read, and returns on it. Nested
        /// arrays and dictionaries are parsed recursively and pushed as single entries. If Eof
        /// comes first, control falls through to the wcrmnm call after the loop.
        /// </summary>
        void ParseObject(wcrmcs stop)
        {
            wcrmcs symbol;
            while ((symbol = ScanNextToken()) != wcrmcs.Eof)
            {
                // Checked before the switch so the stop token itself is never pushed.
                if (symbol == stop)
                    return;
                switch (symbol)
                {
                    case wcrmcs.Comment:
                        continue;
                    case wcrmcs.Null:
                        this.stack.xqwknx(wcrmay.csaqpt);
                        continue;
                    case wcrmcs.Boolean:
                        this.stack.xqwknx(new wcrmaf(this.lexer.hajaaf));
                        continue;
                    case wcrmcs.Integer:
                        this.stack.xqwknx(new wcrmaq(this.lexer.hajaag));
                        continue;
                    case wcrmcs.UInteger:
                        this.stack.xqwknx(new wcrmbq(this.lexer.hajaaj));
                        continue;
                    case wcrmcs.Real:
                        this.stack.xqwknx(new wcrmbj(this.lexer.hajaai));
                        continue;
                    case wcrmcs.String:
                        this.stack.xqwknx(new wcrmbo(this.lexer.hajaae, wcrmbn.RawEncoding));
                        continue;
                    case wcrmcs.HexString:
                        this.stack.xqwknx(new wcrmbo(this.lexer.hajaae, wcrmbn.HexLiteral));
                        continue;
                    case wcrmcs.UnicodeString:
                        this.stack.xqwknx(new wcrmbo(this.lexer.hajaae, wcrmbn.Unicode));
                        continue;
                    case wcrmcs.UnicodeHexString:
                        this.stack.xqwknx(new wcrmbo(this.lexer.hajaae, wcrmbn.Unicode | wcrmbn.HexLiteral));
                        continue;
                    case wcrmcs.Name:
                        this.stack.xqwknx(new wcrmav(this.lexer.hajaae));
                        continue;
                    case wcrmcs.BeginStream:
                        // Streams are read only by qrdcxo after a whole object body, never inside
                        // a nested value.
                        throw new NotSupportedException();
                    case wcrmcs.BeginArray:
                        var array = new wcrmae(this.document);
                        this.qrdcxm(array, false);
                        this.stack.xqwknx(array);
                        continue;
                    case wcrmcs.BeginDictionary:
                        var dictionary = new wcrmal(this.document);
                        this.qrdcxh(dictionary, false);
                        this.stack.xqwknx(dictionary);
                        continue;
                    case wcrmcs.R:
                        // The ID comes from the stack entries at offsets -2 and -1; for "12 0 R"
                        // these are 12 and 0. The resolved value is then handed to xqwknw with a
                        // count of 2, so the two integers give way to one entry.
                        var objectID = new wcrmbe(this.stack.xqwknt(-2), this.stack.xqwknt(-1));
                        var reference = this.document.csaqpf[objectID];
                        if (reference == null)
                        {
                            // For an ID missing from the table, flag djoyhl chooses between a
                            // placeholder reference at position 0 and the shared null object
                            // csaqpt.
                            if (this.document.csaqpf.djoyhl)
                            {
                                reference = new wcrmga(objectID, 0);
                                this.stack.xqwknw(reference, 2);
                            }
                            else
                                this.stack.xqwknw(wcrmay.csaqpt, 2);
                        }
                        else
                            this.stack.xqwknw(reference, 2);
                        continue;
                    default:
                        // An unexpected token discards input up to the stop token; entries already
                        // pushed for this container are kept.
                        SkipTo(stop);
                        return;
                }
            }
            wcrmnm.lqbbpq(wcrmyh.sqfrgm("", 58295), false);
        }
        int ReadInteger()
        {
            return this.ReadInteger(false);
        }
        /// <summary>
        /// Returns the integer token's value. After an R token it follows the reference through
        /// qrdcwq, reads the integer found there and expects EndObj. Any other token is consumed
        /// and yields 0.
        /// </summary>
        int ReadInteger(bool canBeIndirect)
        {
            var symbol = this.lexer.sfeqjv();
            if (symbol == wcrmcs.Integer)
                return this.lexer.hajaag;
            if (symbol == wcrmcs.R)
            {
                // Saved so the lexer returns to just after the R token once the referenced value
                // has been read.
                int position = this.lexer.hajaac;
                this.qrdcwq(null);
                int value = this.ReadInteger();
                this.ReadSymbol(wcrmcs.EndObj);
                this.lexer.hajaac = position;
                return value;
            }
            return 0;
        }
        /// <summary>
        /// The token text is returned even when the token is not a name, after passing it to
        /// wcrmnm.lqbbpp.
        /// </summary>
        string ReadName()
        {
            string name;
            var symbol = this.ScanNextToken(out name);
            if (symbol != wcrmcs.Name)
                wcrmnm.lqbbpp(name);
            return name;
        }
        /// <summary>
        /// Reads the stream body with the length from qrdcxd. The length is rejected when it
        /// exceeds the bytes left; at position 9800 of 10000, a length of 500 is over the 200 left
        /// and throws.
        /// </summary>
        void ReadStream(wcrmal dictionary)
        {
            int length = this.qrdcxd(dictionary);
            if (length < 0 || length > this.lexer.hajaab - this.lexer.hajaac)
                throw new InvalidOperationException();
            var stream = new wcrmal.dnwvcd(this.lexer.sfeqjp(length), dictionary);
            dictionary.jnhlps = stream;
            this.ReadSymbol(wcrmcs.EndStream);
            // Consumes the token after EndStream, normally the end-of-object keyword.
            this.ScanNextToken();
        }
        /// <summary>
        /// The expected symbol is not compared with the result. For EndStream, the lexer first
        /// advances character by character until sfeqjn yields 'e', so bytes between the body and
        /// the keyword are skipped.
        /// </summary>
        wcrmcs ReadSymbol(wcrmcs expected)
        {
            if (expected == wcrmcs.EndStream)
            {
                while (this.lexer.sfeqjn() != 'e')
                    this.lexer.sfeqjm(false);
            }
            return this.lexer.sfeqjv();
        }
        /// <summary>
        /// Compares the token text, not the symbol, with the keyword; the scanned symbol is
        /// returned even after a mismatch is reported.
        /// </summary>
        wcrmcs ReadKeyword(string keyword)
        {
            var symbol = this.lexer.sfeqjv();
            if (keyword != this.lexer.hajaae)
                wcrmnm.lqbbpp(this.lexer.hajaae);
            return symbol;
        }
        /// <summary>
        /// Entered with the object number already scanned into hajaag. Parses the dictionary and
        /// stream of a binary cross-reference section and registers its own reference first. Each
        /// data entry is then split into three fields by the width array; a type field of 1 makes
        /// the second field a byte position whose object header is read and recorded.
        /// </summary>
        wcrmgj ReadXRefStream(wcrmfa xrefTable)
        {
            int number = this.lexer.hajaag;
            int generation = this.ReadInteger();
            this.ReadSymbol(wcrmcs.Obj);
            this.ReadSymbol(wcrmcs.BeginDictionary);
            var objectID = new wcrmbe(number, generation);
            var xrefStream = new wcrmez(this.document);
            this.qrdcxh(xrefStream, false);
            this.ReadSymbol(wcrmcs.BeginStream);
            this.ReadStream(xrefStream);
            var reference = new wcrmga((wcrmbd)xrefStream);
            reference.kiykun = objectID;
            reference.kiykuq = xrefStream;
            // Registered before the entries are decoded, so the section's own ID is already
            // present when those entries are checked with otyffh.
            xrefTable.otyffe(reference);

            byte[] bytes = xrefStream.jnhlps.sqrhrj;
            int size = xrefStream.jnhlpr.yjlslt(wcrmyh.sqfrgm("", 60063));
            var index = xrefStream.jnhlpr.yjlsmg(wcrmyh.sqfrgm("", 62415)) as wcrmae;
            xrefStream.jnhlpr.yjlslt(wcrmyh.sqfrgm("", 59412));
            var widths = (wcrmae)xrefStream.jnhlpr.yjlsmg(wcrmyh.sqfrgm("", 59231));

            int subsectionCount;
            int[][] subsections;
            // Without a subsection array, one subsection starts at 0 and holds as many entries as
            // the count value read just above.
            if (index == null)
            {
                subsectionCount = 1;
                subsections = new int[subsectionCount][];
                subsections[0] = new int[] { 0, size };
            }
            else
            {
                // The array is read as pairs of (first, count); [0 5 10 3] gives subsections {0,5}
                // and {10,3}, and an odd trailing element is dropped by the integer division.
                subsectionCount = index.llqwyr.Count / 2;
                subsections = new int[subsectionCount][];
                for (int i = 0; i < subsectionCount; i++)
                    subsections[i] = new int[] { index.llqwyr.xmhtyp(2 * i), index.llqwyr.xmhtyp(2 * i + 1) };
            }

            int[] w = new int[] { widths.llqwyr.xmhtyp(0), widths.llqwyr.xmhtyp(1), widths.llqwyr.xmhtyp(2) };
            int entrySize = wcrmcv.qxjurx(w);
            // Any negative width, a non-positive entry size or missing data gives zero entries.
            // Otherwise, with an entry size of 4 and 40 data bytes, there are 10 entries.
            int entryCount = (w[0] < 0 || w[1] < 0 || w[2] < 0 || entrySize <= 0 || bytes == null) ? 0 : bytes.Length / entrySize;

            // The entry counter runs on across subsections, so the data is consumed in order no
            // matter how the counts are split.
            int entry = -1;
            for (int i = 0; i < subsectionCount; i++)
            {
                int count = subsections[i][1];
                for (int j = 0; j < count; j++)
                {
                    // Stops once the data runs out, so counts larger than the data never read past
                    // the byte array.
                    if (entry + 1 >= entryCount)
                        break;
                    entry++;
                    var item = new wcrmez.qcaucy();
                    item.xwrnuj = wcrmcv.qxjurw(bytes, entry * entrySize, w[0]);
                    item.xwrnuk = wcrmcv.qxjurw(bytes, entry * entrySize + w[0], w[1]);
                    item.xwrnul = wcrmcv.qxjurw(bytes, entry * entrySize + w[0] + w[1], w[2]);
                    xrefStream.csaqsa.Add(item);
                    // Only type-1 entries reach the table. qrdcxp moves the lexer to the given
                    // position to read the ID there and does not restore it.
                    if (item.xwrnuj == 1)
                    {
                        int position = (int)item.xwrnuk;
                        var id = this.qrdcxp(position);
                        if (!xrefTable.otyffh(id))
                            xrefTable.otyffe(new wcrmga(id, position));
                    }
                }
            }
            return xrefStream;
        }
        /// <summary>
        /// Reads either a textual section introduced by XRef with its trailer, or an integer that
        /// starts a stream section. Any other first token returns null.
        /// </summary>
        wcrmgj ReadXRefTableAndTrailer(wcrmfa xrefTable)
        {
            var symbol = this.ScanNextToken();
            if (symbol == wcrmcs.XRef)
            {
                while (true)
                {
                    symbol = this.ScanNextToken();
                    if (symbol == wcrmcs.Integer)
                    {
                        int start = this.lexer.hajaag;
                        // A subsection header gives its first ID and count; "0 3" means three
                        // entry lines for IDs 0, 1 and 2. Each line is a position, a generation
                        // and a keyword.
                        int length = this.ReadInteger();
                        for (int id = start; id < start + length; id++)
                        {
                            int position = this.ReadInteger();
                            int generation = this.ReadInteger();
                            this.ReadSymbol(wcrmcs.Keyword);
                            string token = this.lexer.hajaae;
                            // The line for ID 0 is still read in full before skipping, so the
                            // token stream stays aligned for the next line.
                            if (id == 0)
                                continue;
                            // Only lines whose keyword equals this decoded text are recorded;
                            // lines with any other keyword are read and ignored.
                            if (token == wcrmyh.sqfrgm("", 63573))
                            {
                                var objectID = new wcrmbe(id, generation);
                                // qrdcxk reads the newest section first and then follows older
                                // ones, so an ID recorded earlier is never replaced by an older
                                // entry.
                                if (!xrefTable.otyffh(objectID))
                                    xrefTable.otyffe(new wcrmga(objectID, position));
                            }
                        }
                    }
                    else if (symbol == wcrmcs.Trailer)
                    {
                        this.ReadSymbol(wcrmcs.BeginDictionary);
                        var trailer = new wcrmgj(this.document);
                        this.qrdcxh(trailer, false);
                        return trailer;
                    }
                    else
                        wcrmnm.lqbbpp(this.lexer.hajaae);
                }
            }
            if (symbol == wcrmcs.Integer)
                return this.ReadXRefStream(xrefTable);
            return null;
        }
        /// <summary>
        /// Puts back both the byte position and the current symbol, so bxcons also reflects the
        /// restored state.
        /// </summary>
        void RestoreState(ParserState state)
        {
            this.lexer.hajaac = state.Position;
            this.lexer.hajaad = state.Symbol;
        }
        ParserState SaveState()
        {
            return new ParserState { Position = this.lexer.hajaac, Symbol = this.lexer.hajaad };
        }
        wcrmcs ScanNextToken()
        {
            return this.lexer.sfeqjv();
        }
        wcrmcs ScanNextToken(out string token)
        {
            var symbol = this.lexer.sfeqjv();
            token = this.lexer.hajaae;
            return symbol;
        }
        /// <summary>
        /// For dictionaries, raw text is searched with ScanTo instead of tokens; for any other
        /// stop, tokens are read until the stop or Eof.
        /// </summary>
        wcrmcs SkipTo(wcrmcs stop)
        {
            if (stop == wcrmcs.EndDictionary)
                return this.ScanTo(wcrmyh.sqfrgm("", 59885), stop);
            wcrmcs symbol;
            do
            {
                symbol = this.ScanNextToken();
            }
            while (symbol != stop && symbol != wcrmcs.Eof);
            return symbol;
        }
        /// <summary>
        /// Matches the text one character at a time, returning to index 0 on a mismatch. On a full
        /// match one more character is consumed and result is returned. Reaching the sentinel
        /// character from sqfrgc(90) returns Eof.
        /// </summary>
        wcrmcs ScanTo(string text, wcrmcs result)
        {
            int length = text.Length;
            int index = 0;
            char ch;
            while ((ch = this.lexer.sfeqjm(true)) != wcrmye.sqfrgc(90))
            {
                if (ch != text[index])
                {
                    index = 0;
                    continue;
                }
                if (index + 1 == length)
                {
                    this.lexer.sfeqjm(true);
                    return result;
                }
                index++;
            }
            return wcrmcs.Eof;
        }
        /// <summary>
        /// A direct integer is returned as it is. An indirect value is read at its object's
        /// position between SaveState and RestoreState, so the caller's position is kept. The
        /// length found is stored back into the dictionary, so later calls take the direct path; an
        /// unreadable object gives 0.
        /// </summary>
        internal int qrdcxd(wcrmal dictionary)
        {
            if (dictionary.jnhlpr[wcrmyh.sqfrgm("", 62585)] == null)
                throw new NotSupportedException(wcrmyh.sqfrgm("", 58792));
            var value = dictionary.jnhlpr[wcrmyh.sqfrgm("", 60314)];
            if (value is wcrmaq)
                return Convert.ToInt32(value);
            var reference = value as wcrmga;
            if (reference == null)
                throw new InvalidOperationException(wcrmyh.sqfrgm("", 58333));
            var state = this.SaveState();
            var lengthObject = this.qrdcxo(null, reference.kiykun, false, false) as wcrmar;
            this.RestoreState(state);
            int length = lengthObject != null ? lengthObject.wjolbn : 0;
            dictionary.jnhlpr[wcrmyh.sqfrgm("", 60314)] = new wcrmaq(length);
            return length;
        }
        /// <summary>
        /// With the prefix, fields come from fixed offsets: year at 2, month 6, day 8, hour 10,
        /// minute 12, second 14, offset sign 16, offset hours 17 and minutes 20. With sign '+' and
        /// offset 05:30, a local 12:00 becomes 06:30 UTC.
        /// </summary>
        internal static DateTime qrdcxe(string text, DateTime defaultValue)
        {
            DateTime result = defaultValue;
            try
            {
                if (text.StartsWith(wcrmyh.sqfrgm("", 58960)))
                {
                    int length = text.Length;
                    int year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0;
                    int offsetHours = 0, offsetMinutes = 0;
                    char offsetSign = 'Z';
                    // Shorter text leaves the later fields at zero; under 10 characters, year and
                    // day stay 0, so the DateTime constructor throws and defaultValue is returned.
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
                            if (length >= 23)
                            {
                                if ((offsetSign = text[16]) != 'Z')
                                {
                                    offsetHours = int.Parse(text.Substring(17, 2));
                                    offsetMinutes = int.Parse(text.Substring(20, 2));
                                }
                            }
                        }
                    }
                    // Only the month is clamped to 1..12; an out-of-range day or hour still throws
                    // in the constructor.
                    month = Math.Min(Math.Max(month, 1), 12);
                    result = new DateTime(year, month, day, hour, minute, second);
                    if (offsetSign != 'Z')
                    {
                        var offset = new TimeSpan(offsetHours, offsetMinutes, 0);
                        if (offsetSign == '-')
                            result = result.Add(offset);
                        else
                            result = result.Subtract(offset);
                    }
                    result = DateTime.SpecifyKind(result, DateTimeKind.Utc);
                }
                else
                {
                    // DateTime.TryParse sets result to DateTime.MinValue when it fails, so in this
                    // branch unparseable text does not return defaultValue.
                    DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
                }
            }
            catch (Exception)
            {
            }
            // An exception from int.Parse or the DateTime constructor is swallowed before result
            // is reassigned, so defaultValue is returned.
            return result;
        }
        /// <summary>
        /// Looks up the container object's reference and parses its body on first use, caching it
        /// in kiykuq. It then wraps the body in wcrmfy and takes the entry at index; an unknown ID
        /// throws.
        /// </summary>
        internal wcrmga qrdcxf(wcrmbe objectID, int index)
        {
            wcrmga reference;
            if (!this.document.csaqpf.dyiivt.TryGetValue(objectID, out reference))
                throw new NotSupportedException(wcrmyh.sqfrgm("", 61016));
            if (reference.kiykuq == null)
                reference.kiykuq = new wcrmfy((wcrmal)this.qrdcxo(null, reference.kiykun, false, false));
            var objectStream = reference.kiykuq as wcrmfy;
            // A cached plain dictionary is wrapped again on every call, because the wrapper is not
            // stored back.
            if (objectStream == null)
                objectStream = new wcrmfy((wcrmal)reference.kiykuq);
            return objectStream.kxxavg(index);
        }
        /// <summary>
        /// With fromObjectStream set, qrdcxo reads no header and checks no end keyword; the ID
        /// carries only the object number.
        /// </summary>
        internal wcrmga qrdcxg(int objectNumber, int position)
        {
            var objectID = new wcrmbe(objectNumber);
            this.lexer.hajaac = position;
            return this.qrdcxo(null, objectID, false, true).bdgcjb;
        }
        internal wcrmal qrdcxh(wcrmal dictionary, bool includeReferences)
        {
            if (dictionary == null)
                dictionary = new wcrmal(this.document);
            int start = this.stack.bjuthf;
            this.ParseObject(wcrmcs.EndDictionary);
            int count = this.stack.bjuthf - start;
            var items = this.stack.xqwkny(start, count);
            this.stack.xqwknv(count);
            // Values are taken as key/value pairs. A pair with a non-name key or no value is
            // dropped, so an odd count leaves the last key unused; a repeated key overwrites the
            // earlier value.
            for (int i = 0; i < count; i += 2)
            {
                var key = items.ElementAtOrDefault(i);
                var value = items.ElementAtOrDefault(i + 1);
                if (!(key is wcrmav) || value == null)
                    continue;
                string name = key.ToString();
                // With includeReferences, each reference value is replaced by the object qrdcwr
                // resolves for it.
                if (includeReferences && value is wcrmga)
                    value = this.qrdcwr((wcrmga)value, true);
                dictionary.jnhlpr[name] = value;
            }
            return dictionary;
        }
        /// <summary>
        /// Same lookup and caching as qrdcxf, but the whole container is handed to kxxavh together
        /// with the document's table instead of one entry being returned.
        /// </summary>
        internal void qrdcxi(wcrmbe objectID)
        {
            wcrmga reference;
            if (!this.document.csaqpf.dyiivt.TryGetValue(objectID, out reference))
                throw new NotSupportedException(wcrmyh.sqfrgm("", 60995));
            if (reference.kiykuq == null)
                reference.kiykuq = new wcrmfy((wcrmal)this.qrdcxo(null, reference.kiykun, false, false));
            var objectStream = reference.kiykuq as wcrmfy;
            if (objectStream == null)
                objectStream = new wcrmfy((wcrmal)reference.kiykuq);
            objectStream.kxxavh(this.document.csaqpf);
        }
        /// <summary>
        /// Reads count pairs of object number and relative position, adding offset to each
        /// position; count 2, offset 100 and "7 0 8 15" give {7,100} and {8,115}.
        /// </summary>
        internal int[][] qrdcxj(int count, int offset)
        {
            var header = new int[count][];
            for (int i = 0; i < count; i++)
            {
                int objectNumber = this.ReadInteger();
                int position = this.ReadInteger() + offset;
                header[i] = new int[] { objectNumber, position };
            }
            return header;
        }
        /// <summary>
        /// Searches the last input window for the marker text, or the whole input if it is absent
        /// there. It reads the StartXRef offset, then reads sections from there, following each
        /// trailer's previous-offset value until it is 0.
        /// </summary>
        internal wcrmgj qrdcxk()
        {
            int length = this.lexer.hajaab;
            int index;
            if (length >= wcrmye.sqfrgc(3400))
            {
                index = this.lexer.sfeqjo(length - wcrmye.sqfrgc(3401), wcrmye.sqfrgc(3400)).LastIndexOf(wcrmyh.sqfrgm("", 59832), StringComparison.Ordinal);
                // The position is set even when index is -1; the fallback below overwrites it in
                // that case.
                this.lexer.hajaac = length - wcrmye.sqfrgc(3401) + index;
            }
            else
            {
                index = this.lexer.sfeqjo(length - 31, 30).LastIndexOf(wcrmyh.sqfrgm("", 59832), StringComparison.Ordinal);
                this.lexer.hajaac = length - 31 + index;
            }
            if (index == -1)
            {
                index = this.lexer.sfeqjo(0, length).LastIndexOf(wcrmyh.sqfrgm("", 59832), StringComparison.Ordinal);
                this.lexer.hajaac = index;
            }
            if (index == -1)
                throw new Exception(wcrmyh.sqfrgm("", 61234));
            this.ReadSymbol(wcrmcs.StartXRef);
            this.lexer.hajaac = this.ReadInteger();
            while (true)
            {
                var trailer = this.ReadXRefTableAndTrailer(this.document.csaqpf);
                // Only the first trailer read, from the newest section, becomes the document
                // trailer; older sections only add table entries.
                if (this.document.csaqpl == null)
                    this.document.csaqpl = trailer;
                // A missing trailer, or a previous-offset value of 0, ends the chain.
                int previous = trailer != null ? trailer.jnhlpr.yjlslt(wcrmyh.sqfrgm("", 57705)) : 0;
                if (previous == 0)
                    break;
                this.lexer.hajaac = previous;
            }
            // If no trailer was found in the chain, one more section is read from the current
            // position.
            if (this.document.csaqpl == null)
                this.document.csaqpl = this.ReadXRefTableAndTrailer(this.document.csaqpf);
            return this.document.csaqpl;
        }
        /// <summary>
        /// A negative recorded position leaves the lexer where it is and returns that position;
        /// qrdcxo treats this equality as "object not available".
        /// </summary>
        public int qrdcxl(wcrmbe objectID)
        {
            int position = this.document.csaqpf[objectID].kiykup;
            if (position < 0)
                return this.lexer.hajaac;
            this.lexer.hajaac = position;
            return position;
        }
        /// <summary>
        /// Mirrors qrdcxh: every stacked value becomes an element, in order; references are
        /// resolved only when includeReferences is set.
        /// </summary>
        public wcrmae qrdcxm(wcrmae array, bool includeReferences)
        {
            if (array == null)
                array = new wcrmae(this.document);
            int start = this.stack.bjuthf;
            this.ParseObject(wcrmcs.EndArray);
            int count = this.stack.bjuthf - start;
            var items = this.stack.xqwkny(start, count);
            this.stack.xqwknv(count);
            for (int i = 0; i < count; i++)
            {
                var item = items[i];
                if (includeReferences && item is wcrmga)
                    item = this.qrdcwr((wcrmga)item, true);
                array.llqwyr.Add(item);
            }
            return array;
        }
        /// <summary>
        /// Builds a parser over the document's lexer, so the read moves that shared lexer's
        /// position.
        /// </summary>
        public static wcrmbd qrdcxn(wcrmam document, wcrmbe objectID)
        {
            if (document == null)
                throw new ArgumentNullException(wcrmyh.sqfrgm("", 62866));
            return new wcrmcu(document).qrdcxo(null, objectID, false, false);
        }
        /// <summary>
        /// Without fromObjectStream, it seeks to the object's recorded position and skips the
        /// number, generation and obj header. Simple values return at once; for containers it
        /// checks for a following stream, then for the end keyword.
        /// </summary>
        public wcrmbd qrdcxo(wcrmbd pdfObject, wcrmbe objectID, bool includeReferences, bool fromObjectStream)
        {
            if (!fromObjectStream)
            {
                int position = this.lexer.hajaac;
                // Also returns null when the recorded position equals the current one, not just
                // for negative positions.
                if (this.qrdcxl(objectID) == position)
                    return null;
                // The two integers read here are discarded; the number and generation always come
                // from objectID.
                this.ReadInteger();
                this.ReadInteger();
            }
            int objectNumber = objectID.qugxnm;
            int generation = objectID.qugxnk;
            if (!fromObjectStream)
                this.ReadSymbol(wcrmcs.Obj);

            var symbol = this.ScanNextToken();
            switch (symbol)
            {
                case wcrmcs.BeginArray:
                    var array = pdfObject == null ? new wcrmae(this.document) : (wcrmae)pdfObject;
                    pdfObject = this.qrdcxm(array, includeReferences);
                    pdfObject.roqmnr(objectNumber, generation);
                    break;
                case wcrmcs.BeginDictionary:
                    var dictionary = pdfObject == null ? new wcrmal(this.document) : (wcrmal)pdfObject;
                    pdfObject = this.qrdcxh(dictionary, includeReferences);
                    pdfObject.roqmnr(objectNumber, generation);
                    break;
                case wcrmcs.Null:
                    pdfObject = new wcrmaz(this.document);
                    pdfObject.roqmnr(objectNumber, generation);
                    if (!fromObjectStream)
                        this.ReadSymbol(wcrmcs.EndObj);
                    return pdfObject;
                case wcrmcs.EndObj:
                    pdfObject = new wcrmaz(this.document);
                    pdfObject.roqmnr(objectNumber, generation);
                    return pdfObject;
                case wcrmcs.Boolean:
                case wcrmcs.Keyword:
                    // Booleans and bare keywords both become a boolean that is true only for text
                    // equal to "True", ignoring case, so any other keyword gives false.
                    pdfObject = new wcrmag(this.document, string.Compare(this.lexer.hajaae, bool.TrueString, StringComparison.OrdinalIgnoreCase) == 0);
                    pdfObject.roqmnr(objectNumber, generation);
                    if (!fromObjectStream)
                        this.ReadSymbol(wcrmcs.EndObj);
                    return pdfObject;
                case wcrmcs.Integer:
                    pdfObject = new wcrmar(this.document, this.lexer.hajaag);
                    pdfObject.roqmnr(objectNumber, generation);
                    if (!fromObjectStream)
                        this.ReadSymbol(wcrmcs.EndObj);
                    return pdfObject;
                case wcrmcs.UInteger:
                    pdfObject = new wcrmbr(this.document, this.lexer.hajaaj);
                    pdfObject.roqmnr(objectNumber, generation);
                    if (!fromObjectStream)
                        this.ReadSymbol(wcrmcs.EndObj);
                    return pdfObject;
                case wcrmcs.Real:
                    pdfObject = new wcrmbk(this.document, this.lexer.hajaai);
                    pdfObject.roqmnr(objectNumber, generation);
                    if (!fromObjectStream)
                        this.ReadSymbol(wcrmcs.EndObj);
                    return pdfObject;
                case wcrmcs.String:
                case wcrmcs.HexString:
                case wcrmcs.UnicodeString:
                case wcrmcs.UnicodeHexString:
                    pdfObject = new wcrmbp(this.document, this.lexer.hajaae);
                    pdfObject.roqmnr(objectNumber, generation);
                    if (!fromObjectStream)
                        this.ReadSymbol(wcrmcs.EndObj);
                    return pdfObject;
                case wcrmcs.Obj:
                    // A further obj token restarts body parsing with fromObjectStream set, so no
                    // header or end keyword is read twice.
                    return this.qrdcxo(pdfObject, objectID, includeReferences, true);
                case wcrmcs.Name:
                    pdfObject = new wcrmaw(this.document, this.lexer.hajaae);
                    pdfObject.roqmnr(objectNumber, generation);
                    if (!fromObjectStream)
                        this.ReadSymbol(wcrmcs.EndObj);
                    return pdfObject;
                default:
                    wcrmnm.lqbbpp(this.lexer.hajaae);
                    break;
            }

            // Only arrays and dictionaries reach this point; anything after them other than a
            // stream start is checked as the end keyword.
            symbol = this.ScanNextToken();
            if (symbol == wcrmcs.BeginStream)
            {
                var streamDictionary = (wcrmal)pdfObject;
                // A dictionary whose entry under this key equals this name value yields null,
                // unless its bdgcjb is the same instance as the document's csaqpo.
                if (streamDictionary.jnhlpr.ContainsKey(wcrmyh.sqfrgm("", 59019))
                    && streamDictionary.jnhlpr.yjlsme(wcrmyh.sqfrgm("", 59019)) == wcrmyh.sqfrgm("", 60977)
                    && !ReferenceEquals(streamDictionary.bdgcjb, this.document.csaqpo))
                    return null;
                // If the length is indirect, qrdcxd reads another object and restores the position
                // afterwards, so the body read starts right after the stream start token.
                int length = this.qrdcxd(streamDictionary);
                // Compared with the total input length; ReadStream instead compares with the bytes
                // left after the current position.
                if (length > this.lexer.hajaab)
                    return null;
                var stream = new wcrmal.dnwvcd(this.lexer.sfeqjp(length), streamDictionary);
                streamDictionary.jnhlps = stream;
                // An empty body returns before the end keywords are consumed, so the lexer stays
                // just after the stream start.
                if (stream.sqrhri <= 0)
                    return pdfObject;
                this.ReadSymbol(wcrmcs.EndStream);
                symbol = this.ScanNextToken();
            }
            // Only objects read with their header must end with EndObj; any other token text goes
            // to wcrmnm.lqbbpq.
            if (!fromObjectStream && symbol != wcrmcs.EndObj)
                wcrmnm.lqbbpq(wcrlyk.ptgxxe(this.lexer.hajaae), true);
            return pdfObject;
        }
        /// <summary>
        /// Moves the lexer to position and reads two integers; a non-integer token makes that part
        /// 0 through ReadInteger.
        /// </summary>
        public wcrmbe qrdcxp(int position)
        {
            this.lexer.hajaac = position;
            int objectNumber = this.ReadInteger();
            int generation = this.ReadInteger();
            return new wcrmbe(objectNumber, generation);
        }
        /// <summary>
        /// Current symbol of the lexer, as restored by RestoreState or set by the last scan.
        /// </summary>
        public wcrmcs bxcons
        {
            get
            {
                return this.lexer.hajaad;
            }
        }
        /// <summary>
        /// Snapshot taken by SaveState: byte position and current symbol, nothing else.
        /// </summary>
        class ParserState
        {
            public int Position;
            public wcrmcs Symbol;
        }
    }
}
