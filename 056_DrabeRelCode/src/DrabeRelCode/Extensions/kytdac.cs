/*
 * Decodes a stream of variable-width codes with a dictionary that grows as it decodes, in the LZW
 * style. NextCode pulls bits from data through the nextData and nextBits fields. ykbwnq writes
 * each code's table entry and adds a new entry made from the previous entry plus one first byte.
 * AddStringToTable widens the codes at fixed table sizes, and a reset code rebuilds the table.
 * Decoding state lives in instance fields, so one instance can decode only one input at a time.
 * Encoding is not supported.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed class kytdac : kytczz
    {
        /// <summary>
        /// Entry n has the low n bits set, that is 2^n - 1; index 9 gives 511. NextCode indexes
        /// this array by bitsToGet minus a constant.
        /// </summary>
        private readonly int[] bitMasks = new int[]
        {
            0,
            1,
            3,
            7,
            15,
            31,
            63,
            127,
            255,
            511,
            1023,
            2047,
            4095,
            8191,
            16383,
            32767,
            65535
        };

        private int bytePointer;

        private byte[] data;

        private int nextBits;

        private int nextData;

        private byte[][] stringTable;

        private int tableIndex;

        private int bitsToGet;

        /// <summary>
        /// Copies prefix into a longer array, puts newByte right after it, stores the entry at
        /// tableIndex and advances the index. Three table sizes are checked in order, and the first
        /// match sets the new code width.
        /// </summary>
        private void AddStringToTable(byte[] prefix, byte newByte)
        {
            int length = prefix.Length;
            byte[] entry = new byte[length + kytdkl.bpqynq(2)];
            Array.Copy(prefix, kytdkl.bpqynq(3), entry, kytdkl.bpqynq(3), length);
            entry[length] = newByte;
            stringTable[tableIndex++] = entry;
            if (tableIndex == kytdkl.bpqynq(2591))
            {
                bitsToGet = kytdkl.bpqynq(15);
                return;
            }
            if (tableIndex == kytdkl.bpqynq(257))
            {
                bitsToGet = kytdkl.bpqynq(63);
                return;
            }
            if (tableIndex == kytdkl.bpqynq(296))
            {
                bitsToGet = kytdkl.bpqynq(81);
            }
        }

        /// <summary>
        /// Fills a range of slots with one-byte entries that each hold their own index as a byte,
        /// then resets the code width and the next free slot.
        /// </summary>
        private void InitializeStringTable()
        {
            stringTable = new byte[kytdkl.bpqynq(83)][];
            for (int i = kytdkl.bpqynq(3); i < kytdkl.bpqynq(17); i += kytdkl.bpqynq(2))
            {
                stringTable[i] = new byte[kytdkl.bpqynq(2)];
                stringTable[i][kytdkl.bpqynq(3)] = (byte)i;
            }
            bitsToGet = kytdkl.bpqynq(98);
            tableIndex = kytdkl.bpqynq(19);
        }

        /// <summary>
        /// Shifts one input byte into nextData, and a second one if fewer than bitsToGet bits are
        /// buffered. It then takes the top bitsToGet of the buffered bits. Any exception, such as
        /// reading past the end of data, yields a constant that the caller treats as end of stream.
        /// </summary>
        private int NextCode
        {
            get
            {
                int result;
                try
                {
                    nextData = (nextData << kytdkl.bpqynq(4) | (data[bytePointer++] & kytdkl.bpqynq(27)));
                    nextBits += kytdkl.bpqynq(4);
                    if (nextBits < bitsToGet)
                    {
                        nextData = (nextData << kytdkl.bpqynq(4) | (data[bytePointer++] & kytdkl.bpqynq(27)));
                        nextBits += kytdkl.bpqynq(4);
                    }
                    // Shifting by the surplus bit count and masking with bitMasks isolates exactly
                    // bitsToGet bits. nextBits then drops by that width, leaving the rest for the
                    // next call.
                    int code = nextData >> (nextBits - bitsToGet & kytdkl.bpqynq(124)) & this.bitMasks[bitsToGet - kytdkl.bpqynq(98)];
                    nextBits -= bitsToGet;
                    result = code;
                }
                catch
                {
                    result = kytdkl.bpqynq(18);
                }
                return result;
            }
        }

        public override byte[] ykbwnq(byte[] input, kytczy parameters)
        {
            // Input whose two leading bytes hold these particular values is rejected with an
            // exception before any decoding.
            if (input[kytdkl.bpqynq(3)] == 0 && input[kytdkl.bpqynq(2)] == kytdkl.bpqynq(2))
            {
                throw new Exception(kytdko.bpqyoa("괨멪밬Е⠲尴תㄶЖ椸魺㸼܀뀂䨄沆", 58984));
            }
            MemoryStream memoryStream = new MemoryStream();
            // These fields persist across calls, so they are reset here before each decode starts.
            nextData = kytdkl.bpqynq(3);
            bytePointer = kytdkl.bpqynq(3);
            nextBits = kytdkl.bpqynq(3);
            data = input;
            int oldCode = kytdkl.bpqynq(3);
            InitializeStringTable();
            int code;
            while ((code = NextCode) != kytdkl.bpqynq(18))
            {
                // A reset code rebuilds the table. The next code is written straight from the
                // fresh table, and no entry is added for it.
                if (code == kytdkl.bpqynq(17))
                {
                    InitializeStringTable();
                    code = NextCode;
                    if (code == kytdkl.bpqynq(18))
                    {
                        break;
                    }
                    memoryStream.Write(stringTable[code], kytdkl.bpqynq(3), stringTable[code].Length);
                    oldCode = code;
                }
                else
                {
                    byte[] entry;
                    // For a code already in the table, its entry is written, and the previous
                    // entry extended by this entry's first byte is added.
                    if (code < tableIndex)
                    {
                        entry = stringTable[code];
                        memoryStream.Write(entry, kytdkl.bpqynq(3), entry.Length);
                        AddStringToTable(stringTable[oldCode], entry[kytdkl.bpqynq(3)]);
                        oldCode = code;
                    }
                    else
                    {
                        // For a code not yet in the table, the previous entry plus its own first
                        // byte is added first. That newest entry is then written.
                        entry = stringTable[oldCode];
                        AddStringToTable(entry, entry[kytdkl.bpqynq(3)]);
                        entry = stringTable[tableIndex - kytdkl.bpqynq(2)];
                        memoryStream.Write(entry, kytdkl.bpqynq(3), entry.Length);
                        oldCode = code;
                    }
                }
            }
            // Trims the stream so GetBuffer returns just the decoded bytes. A length below the
            // constant returns null.
            if (memoryStream.Length >= kytdkl.bpqynq(3))
            {
                memoryStream.Capacity = (int)memoryStream.Length;
                return memoryStream.GetBuffer();
            }
            return null;
        }

        /// <summary>
        /// Encoding always throws NotSupportedException.
        /// </summary>
        public override byte[] ykbwnr(byte[] input)
        {
            throw new NotSupportedException(kytdko.bpqyoa("괨멪밬Е⠲尴תㄶ椸魺㸼܀亾뤀敂ᔄⴆ", 59016));
        }
    }
}
