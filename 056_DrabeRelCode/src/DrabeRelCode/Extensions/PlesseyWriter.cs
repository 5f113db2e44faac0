/*
 * Encodes an uppercase hexadecimal string as a Plessey module array. Each character's alphabet
 * index selects a four-bar pattern and also adds its four bits, lowest bit first, to a buffer. A
 * polynomial division over those bits produces eight check bits, which are drawn after the data.
 * Then come a termination bar and an end pattern, with blank margins left on both sides.
 */
using System;
using System.Collections.Generic;
using ZXing;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Writer for <see cref="BarcodeFormat.PLESSEY"/>
    /// </summary>
    internal sealed class PlesseyWriter : OneDimensionalCodeWriter
    {
        private const String ALPHABET_STRING = "0123456789ABCDEF";
        private static readonly Int32[] START_PATTERN = { 14, 11, 14, 11, 5, 20, 14, 11 };
        private static readonly Int32[] TERMINATION_PATTERN = { 25 };
        private static readonly Int32[] END_PATTERN = { 20, 5, 20, 5, 14, 11, 14, 11 };
        private static readonly Int32[][] NUMBER_PATTERNS =
        {
            new Int32[] { 5, 20, 5, 20, 5, 20, 5, 20 },
            new Int32[] { 14, 11, 5, 20, 5, 20, 5, 20 },
            new Int32[] { 5, 20, 14, 11, 5, 20, 5, 20 },
            new Int32[] { 14, 11, 14, 11, 5, 20, 5, 20 },
            new Int32[] { 5, 20, 5, 20, 14, 11, 5, 20 },
            new Int32[] { 14, 11, 5, 20, 14, 11, 5, 20 },
            new Int32[] { 5, 20, 14, 11, 14, 11, 5, 20 },
            new Int32[] { 14, 11, 14, 11, 14, 11, 5, 20 },
            new Int32[] { 5, 20, 5, 20, 5, 20, 14, 11 },
            new Int32[] { 14, 11, 5, 20, 5, 20, 14, 11 },
            new Int32[] { 5, 20, 14, 11, 5, 20, 14, 11 },
            new Int32[] { 14, 11, 14, 11, 5, 20, 14, 11 },
            new Int32[] { 5, 20, 5, 20, 14, 11, 14, 11 },
            new Int32[] { 14, 11, 5, 20, 14, 11, 14, 11 },
            new Int32[] { 5, 20, 14, 11, 14, 11, 14, 11 },
            new Int32[] { 14, 11, 14, 11, 14, 11, 14, 11 },
        };
        /// <summary>
        /// The nine divisor coefficients used for the eight-bit check.
        /// </summary>
        private static readonly byte[] CRC_GRID = { 1, 1, 1, 1, 0, 1, 0, 0, 1 };
        private static readonly Int32[] CRC0_PATTERN = { 5, 20 };
        private static readonly Int32[] CRC1_PATTERN = { 14, 11 };
        private static readonly IList<BarcodeFormat> SUPPORTED_WRITE_FORMATS = new List<BarcodeFormat> { BarcodeFormat.PLESSEY };

        protected override IList<BarcodeFormat> SupportedWriteFormats
        {
            get
            {
                return SUPPORTED_WRITE_FORMATS;
            }
        }

        public override bool[] Encode(String contents)
        {
            var length = contents.Length;
            for (Int32 i = 0; i < length; i++)
            {
                Int32 index = ALPHABET_STRING.IndexOf(contents[i]);
                if (index < 0)
                {
                    throw new ArgumentException("" + contents[i] + "");
                }
            }

            // Every pattern pair sums to 25 modules, so start, end and each character take 100,
            // the check bits take 200 and the termination bar 25. Together with the 100-module
            // offset at the front, 100 modules at the end stay false; "1" gives 725.
            var codeWidth = 200 + length * 100 + 200 + 25 + 100 + 100;
            var output = new bool[codeWidth];
            // The eight extra slots hold the remainder and let the nine-wide XOR at the last data
            // bit stay in bounds.
            var crcBuffer = new byte[4 * length + 8];
            var crcPos = 0;
            // Writing begins after a 100-module blank margin.
            var pos = 100;
            pos += AppendPattern(output, pos, START_PATTERN, true);

            for (Int32 i = 0; i < length; i++)
            {
                Int32 index = ALPHABET_STRING.IndexOf(contents[i]);
                Int32[] pattern = NUMBER_PATTERNS[index];
                pos += AppendPattern(output, pos, pattern, true);
                // Bits are stored lowest first, matching the patterns: index 1 (0001) is a wide
                // bar followed by three narrow ones.
                crcBuffer[crcPos++] = (byte)(index & 1);
                crcBuffer[crcPos++] = (byte)((index >> 1) & 1);
                crcBuffer[crcPos++] = (byte)((index >> 2) & 1);
                crcBuffer[crcPos++] = (byte)((index >> 3) & 1);
            }

            // Long division: each set data bit XORs the divisor in from that bit, which clears it.
            // For "1" the buffer 1,0,0,0 followed by zeros ends with check bits 1,1,1,0,1,1,0,0.
            for (Int32 i = 0; i < 4 * length; i++)
            {
                if (crcBuffer[i] != 0)
                {
                    for (Int32 j = 0; j < 9; j++)
                    {
                        crcBuffer[i + j] ^= CRC_GRID[j];
                    }
                }
            }

            // The buffer holds only 0s and 1s after XOR, so each check bit matches one of the two
            // cases.
            for (Int32 i = 0; i < 8; i++)
            {
                switch (crcBuffer[length * 4 + i])
                {
                    case 0:
                        pos += AppendPattern(output, pos, CRC0_PATTERN, true);
                        break;
                    case 1:
                        pos += AppendPattern(output, pos, CRC1_PATTERN, true);
                        break;
                }
            }

            pos += AppendPattern(output, pos, TERMINATION_PATTERN, true);
            // The end pattern starts with a space, which separates it from the termination bar.
            AppendPattern(output, pos, END_PATTERN, false);
            return output;
        }
    }
}
