/*
 * Decompresses a raw DEFLATE bit stream, with stored, fixed and dynamic blocks, from a Stream.
 * Decompress repeatedly calls InflateReader.Read. Read opens block headers on demand and decodes
 * each block's data into the caller's buffer. A BitReader supplies bits from the source least
 * significant first and counts the bits consumed. An OutputWindow ring buffer keeps recent output
 * so back-references can be copied from it. The current block type, a partly copied match and the
 * stored bytes still owed all live in InflateReader fields, so one Read call can stop mid-block
 * and the next resumes there.
 */
using System;
using System.IO;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Groups the reader with its private bit source and output window; only InflateReader and
    /// Decompress are reachable from outside the class.
    /// </summary>
    internal sealed class Inflater
    {
        public sealed class InflateReader
        {
            /// <summary>
            /// Nothing is read from the stream until the first Read call.
            /// </summary>
            public InflateReader(Stream inStream)
            {
                this.input = new BitReader(inStream);
            }

            /// <summary>
            /// Fills buffer from offset for count bytes across block boundaries. A negative
            /// blockType means no block is open, so a header is read first. When ReadBlockData
            /// returns 0, the open block is finished and the loop moves on to the next one. Fewer
            /// than count bytes come back only once the final block is done, and every later call
            /// returns 0.
            /// </summary>
            public int Read(byte[] buffer, int offset, int count)
            {
                bool nothingToRead = count == 0 || this.isEnd;
                if (nothingToRead)
                {
                    return 0;
                }
                int total = 0;
                while (total < count)
                {
                    // ReadBlockHeader returns false only when the last header read was flagged
                    // final, which is how the end of the whole stream is detected.
                    while (this.blockType < 0 && !this.isEnd)
                    {
                        this.isEnd = !this.ReadBlockHeader();
                    }
                    if (this.isEnd)
                    {
                        break;
                    }
                    int read = this.ReadBlockData(buffer, offset + total, count - total);
                    // Zero bytes means the block has nothing left: its stored bytes are used up or
                    // the end-of-block symbol was seen. Resetting blockType forces a new header on
                    // the next pass.
                    bool blockDone = read <= 0;
                    if (blockDone)
                    {
                        this.blockType = -1;
                    }
                    else
                    {
                        total += read;
                    }
                }
                return total;
            }

            /// <summary>
            /// Reads the 3-bit block header: one bit flags the last block and two bits give the
            /// type. Type 0 is stored data whose 16-bit length follows at the next byte boundary.
            /// Type 1 takes the prebuilt xqhjpl.yuxfif tables. Type 2 first reads its own tables
            /// from the stream.
            /// </summary>
            private bool ReadBlockHeader()
            {
                if (this.isFinalBlock)
                {
                    return false;
                }
                this.blockStartBit = this.input.Position;
                this.isFinalBlock = this.input.ReadBits(1) > 0;
                this.blockType = this.input.ReadBits(2);
                bool isStored = this.blockType == 0;
                if (isStored)
                {
                    // Stored data starts on a byte boundary, so the rest of the current byte is
                    // dropped. After the two 16-bit reads the bit buffer is empty, which lets
                    // ReadBlockData pull bytes straight from the stream.
                    this.input.AlignToByte();
                    this.storedRemaining = this.input.ReadBits(16);
                    this.input.ReadBits(16);
                    this.tables = null;
                    // blockEnded is checked only on the compressed path; a stored block ends when
                    // storedRemaining reaches 0.
                    this.blockEnded = true;
                }
                else
                {
                    bool isFixed = this.blockType == 1;
                    if (isFixed)
                    {
                        this.tables = xqhjpl.yuxfif;
                        this.storedRemaining = 0;
                        this.blockEnded = false;
                    }
                    else
                    {
                        bool isDynamic = this.blockType == 2;
                        if (isDynamic)
                        {
                            xqhjpn[] literalLengths;
                            xqhjpn[] distances;
                            this.ReadDynamicTables(this.input, out literalLengths, out distances);
                            this.storedRemaining = 0;
                            this.tables = xqhjpl.mrglqa(literalLengths, distances);
                            this.blockEnded = false;
                        }
                    }
                }
                this.bitPosition = this.input.Position;
                return true;
            }

            /// <summary>
            /// Writes at most count bytes of the open block into buffer and returns how many were
            /// written. Every byte also goes into the window so later matches can refer to it. A
            /// return of 0 tells Read that the block is finished.
            /// </summary>
            private int ReadBlockData(byte[] buffer, int offset, int count)
            {
                int start = offset;
                bool isStored = this.blockType == 0;
                if (isStored)
                {
                    bool hasStored = this.storedRemaining > 0;
                    if (hasStored)
                    {
                        // A stored block can be longer than the caller's request, so
                        // storedRemaining carries the rest into the next call; for example, 1000
                        // stored bytes read with count 300 leave 700.
                        int chunk = Math.Min(count, this.storedRemaining);
                        this.input.ReadBytes(buffer, offset, chunk);
                        this.window.Write(buffer, offset, chunk);
                        this.storedRemaining -= chunk;
                        count -= chunk;
                        offset += chunk;
                    }
                }
                else
                {
                    bool ended = this.blockEnded;
                    if (!ended)
                    {
                        // A match that did not fit into the previous call's buffer is finished
                        // first, using the saved distance and matchRemaining.
                        bool hasPendingMatch = this.matchRemaining > 0;
                        if (hasPendingMatch)
                        {
                            this.CopyMatch(buffer, ref offset, ref count);
                        }
                        bool needMore = count > 0;
                        if (needMore)
                        {
                            do
                            {
                                int symbol = InflateReader.DecodeSymbol(this.input, this.tables.yuxfhy);
                                // Symbol 256 ends the block. Bytes already written in this call
                                // are returned, and the next call sees blockEnded and returns 0.
                                this.blockEnded = (symbol == 256);
                                bool endOfBlock = this.blockEnded;
                                if (endOfBlock)
                                {
                                    break;
                                }
                                // Symbols 0 to 255 are literal bytes, and 257 to 285 start a
                                // length/distance pair.
                                bool isLiteral = symbol < 256;
                                if (isLiteral)
                                {
                                    buffer[offset++] = (byte)symbol;
                                    this.window.WriteByte((byte)symbol);
                                    count--;
                                }
                                else
                                {
                                    bool isLength = symbol <= 285;
                                    if (isLength)
                                    {
                                        // The length and its extra bits come first, then the
                                        // distance code and its extra bits. If count runs out,
                                        // CopyMatch copies only part of the match and leaves the
                                        // rest in matchRemaining.
                                        int length = InflateReader.DecodeLength(this.input, symbol);
                                        this.distance = InflateReader.DecodeDistance(this.input, this.tables.yuxfib);
                                        this.matchRemaining = length;
                                        this.CopyMatch(buffer, ref offset, ref count);
                                    }
                                }
                            }
                            while (count > 0);
                        }
                    }
                }
                this.bitPosition = this.input.Position;
                return offset - start;
            }

            /// <summary>
            /// Copies up to length bytes of the pending match, advancing offset and lowering length
            /// and matchRemaining by the same amount. When the distance is shorter than the copy,
            /// the source overlaps the output being produced. The last distance bytes are therefore
            /// fetched once and repeated. For example, with distance 1 and 5 bytes after an 'a',
            /// chunk is one 'a'; the loop writes four copies and the tail copy writes the fifth.
            /// </summary>
            private void CopyMatch(byte[] buffer, ref int offset, ref int length)
            {
                int toCopy = Math.Min(this.matchRemaining, length);
                length -= toCopy;
                this.matchRemaining -= toCopy;
                byte[] chunk = this.window.GetBytes(this.distance, Math.Min(toCopy, this.distance));
                bool repeats = toCopy > chunk.Length;
                if (repeats)
                {
                    do
                    {
                        Array.Copy(chunk, 0, buffer, offset, chunk.Length);
                        toCopy -= chunk.Length;
                        offset += chunk.Length;
                        // Each repetition also goes into the window, so the window position stays
                        // in step with the output.
                        this.window.Write(chunk, 0, chunk.Length);
                    }
                    while (toCopy > chunk.Length);
                    Array.Copy(chunk, 0, buffer, offset, toCopy);
                    offset += toCopy;
                    this.window.Write(chunk, 0, toCopy);
                }
                else
                {
                    Array.Copy(chunk, 0, buffer, offset, toCopy);
                    offset += toCopy;
                    this.window.Write(chunk, 0, toCopy);
                }
            }

            /// <summary>
            /// Decodes and discards up to length bytes through a 1024-byte scratch buffer. It
            /// returns true only if all of them were produced before the stream ended.
            /// </summary>
            public bool Skip(int length)
            {
                byte[] scratch = new byte[1024];
                while (length > 0)
                {
                    int read = this.Read(scratch, 0, Math.Min(1024, length));
                    bool noData = read <= 0;
                    if (noData)
                    {
                        break;
                    }
                    length -= read;
                }
                return length <= 0;
            }

            /// <summary>
            /// Decodes the rest of the stream; the bytes still pass through the window but are
            /// otherwise dropped.
            /// </summary>
            public void SkipToEnd()
            {
                byte[] scratch = new byte[1024];
                while (this.Read(scratch, 0, 1024) > 0)
                {
                }
            }

            /// <summary>
            /// Walks the xqhjpo nodes one input bit at a time, taking yuxfhz on a 1 bit and yuxfic
            /// on a 0 bit. It stops at a node whose yuxfhy flag is set and returns that node's
            /// yuxfib.
            /// </summary>
            private static int DecodeSymbol(BitReader input, xqhjpo table)
            {
                while (table != null && !table.yuxfhy)
                {
                    table = ((input.ReadBits(1) > 0) ? table.yuxfhz : table.yuxfic);
                }
                return table.yuxfib;
            }

            /// <summary>
            /// xqhjpl.mrglqd maps the length symbol to a base and a count of extra bits; the value
            /// read from those extra bits is added to the base.
            /// </summary>
            private static int DecodeLength(BitReader input, int symbol)
            {
                int baseLength;
                int extraBits;
                xqhjpl.mrglqd(symbol, out baseLength, out extraBits);
                bool hasExtra = extraBits > 0;
                int result;
                if (hasExtra)
                {
                    result = baseLength + input.ReadBits(extraBits);
                }
                else
                {
                    result = baseLength;
                }
                return result;
            }

            /// <summary>
            /// The decoded distance code indexes two parallel arrays: xqhjpl.yuxfij gives the base
            /// and xqhjpl.yuxfik the extra-bit count. The extra bits are added to the base.
            /// </summary>
            private static int DecodeDistance(BitReader input, xqhjpo table)
            {
                int code = InflateReader.DecodeSymbol(input, table);
                int baseDistance = xqhjpl.yuxfij[code];
                int extraBits = xqhjpl.yuxfik[code];
                bool noExtra = extraBits <= 0;
                if (noExtra)
                {
                    return baseDistance;
                }
                int extra = input.ReadBits(extraBits);
                return baseDistance + extra;
            }

            /// <summary>
            /// Reads a dynamic block's table description. Five bits give the literal/length count
            /// minus 257, five bits the distance count minus 1, and four bits the number of
            /// code-length lengths minus 4. For example, 29 in the first field means 286
            /// literal/length codes. Entries that are not sent stay 0.
            /// </summary>
            private void ReadDynamicTables(BitReader input, out xqhjpn[] literalLengths, out xqhjpn[] distances)
            {
                int literalCount = input.ReadBits(5) + 257;
                int distanceCount = input.ReadBits(5) + 1;
                int codeLengthCount = input.ReadBits(4) + 4;
                // DEFLATE sends code-length lengths in this order; with codeLengthCount 4, only
                // symbols 16, 17, 18 and 0 get a length.
                int[] order = new int[]
                {
                    16,
                    17,
                    18,
                    0,
                    8,
                    7,
                    9,
                    6,
                    10,
                    5,
                    11,
                    4,
                    12,
                    3,
                    13,
                    2,
                    14,
                    1,
                    15
                };
                int[] codeLengths = new int[19];
                for (int i = 0; i < codeLengthCount; i++)
                {
                    codeLengths[order[i]] = input.ReadBits(3);
                }
                xqhjpo table = xqhjpl.mrglqb(xqhjpl.mrglpy(codeLengths));
                // Literal/length and distance lengths are decoded as one sequence because a repeat
                // code may run across the boundary between the two; the sequence is then split
                // into the two xqhjpn arrays.
                int[] lengths = InflateReader.ReadCodeLengths(input, table, literalCount + distanceCount);
                literalLengths = new xqhjpn[literalCount];
                for (int j = 0; j < literalCount; j++)
                {
                    literalLengths[j].yuxfib = lengths[j];
                }
                xqhjpl.mrglpz(literalLengths);
                distances = new xqhjpn[distanceCount];
                for (int k = 0; k < distanceCount; k++)
                {
                    distances[k].yuxfib = lengths[k + literalCount];
                }
                xqhjpl.mrglpz(distances);
            }

            /// <summary>
            /// Decodes length codes until length entries are filled. Codes 0 to 15 are stored as
            /// they are. Code 16 repeats the previous length 3 to 6 times, from 2 extra bits. Code
            /// 17 skips 3 to 10 entries, from 3 bits, and code 18 skips 11 to 138, from 7 bits.
            /// Skipped entries keep the array's initial 0.
            /// </summary>
            private static int[] ReadCodeLengths(BitReader input, xqhjpo table, int length)
            {
                int[] lengths = new int[length];
                for (int i = 0; i < length; i++)
                {
                    int symbol = InflateReader.DecodeSymbol(input, table);
                    bool isRepeat = symbol >= 16;
                    if (isRepeat)
                    {
                        if (symbol == 16)
                        {
                            int repeat = input.ReadBits(2) + 3;
                            for (int j = 0; j < repeat; j++)
                            {
                                lengths[i + j] = lengths[i - 1];
                            }
                            i += repeat - 1;
                        }
                        else if (symbol == 17)
                        {
                            int zeros = input.ReadBits(3) + 3;
                            // The skip is zeros minus 1 because the for loop adds the last 1; for
                            // example, code 18 with extra bits 0 covers 11 entries through i += 10
                            // and then i++.
                            i += zeros - 1;
                        }
                        else if (symbol == 18)
                        {
                            int zeros = input.ReadBits(7) + 11;
                            i += zeros - 1;
                        }
                    }
                    else
                    {
                        lengths[i] = symbol;
                    }
                }
                return lengths;
            }

            /// <summary>
            /// The window holds 32769 bytes, enough for DEFLATE's 32768-byte maximum distance. It
            /// persists across blocks because a match may refer to an earlier block.
            /// </summary>
            private readonly OutputWindow window = new OutputWindow(32769);

            private readonly BitReader input;

            private xqhjpp tables;

            /// <summary>
            /// A value of -1 means no block is open; Read reads a header whenever this is negative.
            /// </summary>
            private int blockType = -1;

            /// <summary>
            /// Kept between calls so that a match split by CopyMatch resumes with the same
            /// distance.
            /// </summary>
            private int distance = -1;

            private bool isFinalBlock;

            private int storedRemaining;

            private long blockStartBit;

            private long bitPosition;

            private bool isEnd;

            /// <summary>
            /// The number of bytes of the current match still to be copied into a later buffer.
            /// </summary>
            private int matchRemaining;

            /// <summary>
            /// Set when symbol 256 is decoded; the compressed path then returns 0 until Read opens
            /// the next block.
            /// </summary>
            private bool blockEnded;
        }

        /// <summary>
        /// Serves bits least significant first, as DEFLATE packs them, by buffering whole bytes
        /// from the stream in a 32-bit word.
        /// </summary>
        private sealed class BitReader
        {
            internal BitReader(Stream inStream)
            {
                this.stream = inStream;
            }

            /// <summary>
            /// Returns the next n bits as an integer whose lowest bit is the first bit read. Bytes
            /// are appended above the buffered bits until enough are present. The buffer is reset
            /// once fully used, or shifted down once a whole byte is used. For example, with byte
            /// 10110101 buffered, ReadBits(3) returns 101 (5) and a following ReadBits(2) returns
            /// 10 (2).
            /// </summary>
            internal int ReadBits(int n)
            {
                // Position is advanced by n up front, whether or not a byte has to be loaded.
                this.Position += (long)n;
                int missing = n - (this.bitCount - this.bitOffset);
                while (missing > 0)
                {
                    this.bitBuffer |= checked((uint)this.stream.ReadByte()) << this.bitCount;
                    this.bitCount += 8;
                    missing -= 8;
                }
                int result = (int)((this.bitBuffer >> this.bitOffset & (1u << n) - 1u));
                this.bitOffset += n;
                bool drained = this.bitCount == this.bitOffset;
                if (drained)
                {
                    this.bitCount = (this.bitOffset = 0);
                    this.bitBuffer = 0u;
                }
                else
                {
                    bool wholeByteUsed = this.bitOffset >= 8;
                    if (wholeByteUsed)
                    {
                        this.bitBuffer >>= this.bitOffset;
                        this.bitCount -= this.bitOffset;
                        this.bitOffset = 0;
                    }
                }
                return result;
            }

            /// <summary>
            /// Drops the unread bits of the current byte. Because bytes are only loaded whole, the
            /// next read starts on a stream byte boundary. Position still counts the dropped bits
            /// as consumed.
            /// </summary>
            internal void AlignToByte()
            {
                bool hasLeftover = this.bitCount != this.bitOffset;
                if (hasLeftover)
                {
                    this.Position += this.bitCount - this.bitOffset;
                }
                this.bitCount = (this.bitOffset = 0);
                this.bitBuffer = 0u;
            }

            /// <summary>
            /// Reads straight from the stream and bypasses the bit buffer, so the stored-block path
            /// calls it only while that buffer is empty. Position advances by 8 bits for each byte
            /// actually read.
            /// </summary>
            internal void ReadBytes(byte[] buffer, int offset, int count)
            {
                int read = this.stream.Read(buffer, offset, count);
                this.Position += (long)(read << 3);
            }

            /// <summary>
            /// Total bits taken from the stream so far, including dropped alignment bits and raw
            /// stored bytes.
            /// </summary>
            internal long Position;
            private uint bitBuffer;

            private int bitOffset;

            private int bitCount;

            private readonly Stream stream;
        }

        /// <summary>
        /// A ring buffer of recent output: position is where the next byte goes, and the byte d
        /// places behind it was written d bytes ago.
        /// </summary>
        private sealed class OutputWindow
        {
            internal OutputWindow(int size)
            {
                this.Size = size;
                this.buffer = new byte[size];
            }

            internal void WriteByte(byte value)
            {
                this.buffer[this.position++] = value;
                bool wrapped = this.position >= this.Size;
                if (wrapped)
                {
                    this.position = 0;
                }
                this.TotalWritten += 1L;
            }

            /// <summary>
            /// Appends count bytes and splits the copy in two when it runs past the end of the
            /// ring. For example, with Size 32769, position 32767 and count 5, two bytes go at the
            /// end, three go at the start, and position becomes 3.
            /// </summary>
            internal void Write(byte[] data, int offset, int count)
            {
                this.TotalWritten += (long)count;
                bool fillsWindow = count >= this.Size;
                if (fillsWindow)
                {
                    Array.Copy(data, offset, this.buffer, 0, this.Size);
                    this.position = 0;
                }
                else
                {
                    bool wraps = this.position + count > this.Size;
                    if (wraps)
                    {
                        int firstPart = this.Size - this.position;
                        Array.Copy(data, offset, this.buffer, this.position, firstPart);
                        int secondPart = this.position + count - this.Size;
                        Array.Copy(data, offset + firstPart, this.buffer, 0, secondPart);
                        this.position = secondPart;
                    }
                    else
                    {
                        Array.Copy(data, offset, this.buffer, this.position, count);
                        this.position += count;
                        bool atEnd = this.position == this.Size;
                        if (atEnd)
                        {
                            this.position = 0;
                        }
                    }
                }
            }

            /// <summary>
            /// Returns length bytes starting distance bytes behind the write position, reading
            /// across the ring's end when needed. For example, with position 2, distance 5 and
            /// length 4, tail is 3: three bytes come from the last three slots and one from slot 0.
            /// CopyMatch keeps length no larger than distance.
            /// </summary>
            internal byte[] GetBytes(int distance, int length)
            {
                byte[] result = new byte[length];
                bool contiguous = this.position >= distance;
                if (contiguous)
                {
                    Array.Copy(this.buffer, this.position - distance, result, 0, length);
                }
                else
                {
                    int tail = distance - this.position;
                    bool wraps = tail < length;
                    if (wraps)
                    {
                        Array.Copy(this.buffer, this.Size - tail, result, 0, tail);
                        Array.Copy(this.buffer, 0, result, tail, length - tail);
                    }
                    else
                    {
                        Array.Copy(this.buffer, this.Size - tail, result, 0, length);
                    }
                }
                return result;
            }

            internal long TotalWritten;
            private byte[] buffer;

            private int position;

            internal int Size;
        }

        /// <summary>
        /// Decodes the whole of source into destination in 4096-byte chunks, stopping when Read
        /// returns 0 after the final block. Destination is neither flushed nor closed here.
        /// </summary>
        public static void Decompress(Stream source, Stream destination)
        {
            byte[] chunk = new byte[4096];
            InflateReader reader = new InflateReader(source);
            for (; ; )
            {
                int read = reader.Read(chunk, 0, chunk.Length);
                bool done = read <= 0;
                if (done)
                {
                    break;
                }
                destination.Write(chunk, 0, read);
            }
        }
    }
}
