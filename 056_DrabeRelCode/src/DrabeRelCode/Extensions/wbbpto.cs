/*
 * Decodes an LZW byte stream into a new byte array. vuuwmu resets the string table and then pulls
 * variable-width codes through NextCode, which feeds bytes from input into bitBuffer. Each code
 * either resets the table, writes an existing entry and adds one more, or builds the entry the
 * stream refers to before it exists. AddToTable grows the table and widens codeLength at set
 * sizes, so the width NextCode reads depends on how many entries have been added. All decoding
 * state lives in fields that each vuuwmu call overwrites.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// A decoder for LZW data.
    /// </summary>
    internal sealed class wbbpto : wbbptl
    {
        /// <summary>
        /// Masks that keep only the low codeLength bits of the code, indexed by codeLength less a
        /// fixed offset.
        /// </summary>
        private readonly int[] codeMasks;
        private int readPosition;
        private byte[] input;
        private int bitCount;
        private int bitBuffer;
        /// <summary>
        /// Each entry holds the full byte string for its code, copied from its prefix so that no
        /// two entries share an array.
        /// </summary>
        private byte[][] table;
        private int tableSize;
        private int codeLength;

        /// <summary>
        /// Stores prefix plus suffix at index tableSize. When the count reaches certain sizes it
        /// raises codeLength, so NextCode reads wider codes from then on.
        /// </summary>
        private void AddToTable(byte[] prefix, byte suffix)
        {
            int length = prefix.Length;
            byte[] entry = new byte[length + wbbqdx.ivdtqr(2)];
            Array.Copy(prefix, wbbqdx.ivdtqr(3), entry, wbbqdx.ivdtqr(3), length);
            entry[length] = suffix;
            table[tableSize] = entry;
            tableSize += wbbqdx.ivdtqr(2);

            if (tableSize == wbbqdx.ivdtqr(2589))
            {
                codeLength = wbbqdx.ivdtqr(15);
            }
            else if (tableSize == wbbqdx.ivdtqr(248))
            {
                codeLength = wbbqdx.ivdtqr(60);
            }
            else if (tableSize == wbbqdx.ivdtqr(288))
            {
                codeLength = wbbqdx.ivdtqr(59);
            }
        }

        /// <summary>
        /// Builds a fresh table whose first entries are single bytes equal to their index, then
        /// restores tableSize and codeLength to their starting values.
        /// </summary>
        private void ResetTable()
        {
            table = new byte[wbbqdx.ivdtqr(61)][];
            for (int i = wbbqdx.ivdtqr(3); i < wbbqdx.ivdtqr(17); i += wbbqdx.ivdtqr(2))
            {
                table[i] = new byte[wbbqdx.ivdtqr(2)];
                table[i][wbbqdx.ivdtqr(3)] = (byte)i;
            }
            tableSize = wbbqdx.ivdtqr(19);
            codeLength = wbbqdx.ivdtqr(76);
        }

        private int NextCode
        {
            get
            {
                int code;
                try
                {
                    bitBuffer = bitBuffer << wbbqdx.ivdtqr(4) | input[readPosition++] & wbbqdx.ivdtqr(27);
                    bitCount += wbbqdx.ivdtqr(4);
                    // A second byte is read only when the bits held are still fewer than
                    // codeLength.
                    if (bitCount < codeLength)
                    {
                        bitBuffer = bitBuffer << wbbqdx.ivdtqr(4) | input[readPosition++] & wbbqdx.ivdtqr(27);
                        bitCount += wbbqdx.ivdtqr(4);
                    }
                    // Takes the oldest codeLength bits held as the code. The remaining low bits
                    // stay in bitBuffer for the next call.
                    code = bitBuffer >> (bitCount - codeLength & wbbqdx.ivdtqr(100)) & codeMasks[codeLength - wbbqdx.ivdtqr(76)];
                    bitCount -= codeLength;
                }
                catch
                {
                    // Reading past the end of input throws, and the throw becomes the same code
                    // the main loop treats as end of data.
                    code = wbbqdx.ivdtqr(18);
                }
                return code;
            }
        }

        public override byte[] vuuwmu(byte[] data, wbbptk parameters)
        {
            // Rejects input whose first two bytes match a fixed pattern before any decoding
            // starts.
            if (data[wbbqdx.ivdtqr(3)] == 0 && data[wbbqdx.ivdtqr(2)] == wbbqdx.ivdtqr(2))
            {
                throw new Exception(wbbqea.ivdtrb("2A/4mWPv24h5R/1vJHzrUqlV267qE6oToW0m5A0", 57349));
            }

            MemoryStream output = new MemoryStream();
            ResetTable();
            input = data;
            readPosition = wbbqdx.ivdtqr(3);
            bitBuffer = wbbqdx.ivdtqr(3);
            bitCount = wbbqdx.ivdtqr(3);
            int previousCode = wbbqdx.ivdtqr(3);

            int code;
            while ((code = NextCode) != wbbqdx.ivdtqr(18))
            {
                // After a reset the next code is written out directly, with no new entry, because
                // there is no earlier string to extend.
                if (code == wbbqdx.ivdtqr(17))
                {
                    ResetTable();
                    code = NextCode;
                    if (code == wbbqdx.ivdtqr(18))
                    {
                        break;
                    }
                    output.Write(table[code], wbbqdx.ivdtqr(3), table[code].Length);
                    previousCode = code;
                }
                else if (code < tableSize)
                {
                    // For a known code, its string is written and then the previous string plus
                    // this string's first byte is added.
                    byte[] entry = table[code];
                    output.Write(entry, wbbqdx.ivdtqr(3), entry.Length);
                    AddToTable(table[previousCode], entry[wbbqdx.ivdtqr(3)]);
                    previousCode = code;
                }
                else
                {
                    // For a code not yet in the table, its string is the previous string plus that
                    // string's own first byte. It is added first, then written from the new last
                    // slot.
                    byte[] entry = table[previousCode];
                    AddToTable(entry, entry[wbbqdx.ivdtqr(3)]);
                    byte[] added = table[tableSize - 1];
                    output.Write(added, wbbqdx.ivdtqr(3), added.Length);
                    previousCode = code;
                }
            }

            // Trimming capacity to the length makes GetBuffer return an array with no unused tail.
            if (output.Length >= wbbqdx.ivdtqr(3))
            {
                output.Capacity = (int)output.Length;
                return output.GetBuffer();
            }
            return null;
        }

        /// <summary>
        /// Always throws NotImplementedException.
        /// </summary>
        public override byte[] vuuwmv(byte[] data)
        {
            throw new NotImplementedException(wbbqea.ivdtrb("YO9pm8PsQEd8h7e6DH/lIBsmDp50+OWBp2qLU9KE2aZ/15sDo1w0I3RnZEgWJJqLSvtgqKW5mbP9HFTAPHVFsKXzDy7DSgKa6G2c0ZNFpN7fVGzYmYpbIelADSBYUu1VIdrQBlDugqGc0PazxfGH8rveRNa6gCref8YCNAAeIri9FgjlHIgySxp3aw3KWsbHVmKnImHrlYFPN0MfaaplxZ5YVEzLd708KxcFIb52VOFHBfgC800MjJo1rc0CDQMSsnAHXUIPheWqqR2yHU1BFp5RyVL58H1lzbyt8ypQ8tFJdrok4pmTjmxtWwgQlWPR4R8DwIA=", 60900));
        }
    }
}
