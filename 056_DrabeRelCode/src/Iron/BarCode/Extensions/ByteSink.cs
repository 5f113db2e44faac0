/*
 * Converts between byte arrays and text made of the characters in sinkSet by packing bits into
 * fixed-width groups of fiveBits bits. Encode reads bytes from the most significant bit first and
 * emits one character per group, zero-filling the last group. Decode reverses this and ignores
 * whitespace, '=' and letter case. The static constructor sets up the character set, the group
 * width and the reverse lookup table that both directions rely on.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

#nullable enable

namespace Iron.BarCode.Extensions
{
    internal static class ByteSink
    {
        public static byte[] Decode(string sink)
        {
            sink = sink
                .Trim()
                .Replace("=", "");

            sink = Regex.Replace(sink, @"\s", "");
            sink = sink.ToUpper();

            // Input made only of whitespace or '=' decodes to an empty array.
            if (sink.Length == 0) return new byte[0];
            int inByteSize = sink.Length;
            int outByteSize = inByteSize * fiveBits / eightBits;
            var outputArray = new byte[outByteSize];

            int inRemaining = 0;
            int outputArrayIdx = 0;
            int outRemaining = 0;
            char[] CharString = sink.ToCharArray();
            foreach (char charSink in CharString)
            {
                // Any character not in sinkSet stops decoding with InvalidSinkLengthException, and
                // the message names that character. Lowercase input only passes because of the
                // ToUpper call above.
                if (!sinkIndices.ContainsKey(charSink))
                {
                    throw new InvalidSinkLengthException(NotSinkedCharacters + charSink);
                }

                // Appends this character's bit group at the low end of the accumulator. Once 8 or
                // more bits are pending, the top 8 pending bits become the next output byte.
                inRemaining = inRemaining << (fiveBits & 0x1F);
                inRemaining = inRemaining | (sinkIndices[charSink] & sinkSetLength);
                outRemaining += fiveBits;

                if (outRemaining >= 8)
                {
                    outputArray[outputArrayIdx++] = ((byte)(inRemaining >> (((outRemaining - 8)) & 0x1F)));
                    outRemaining -= 8;
                }
            }

            return outputArray;
        }

        public static string Encode(byte[] arraySink, bool ensurePadding = false)
        {
            if (arraySink.Length == 0) return "";

            // Rejecting 2^28 bytes and more keeps Length * eightBits inside int range in the size
            // calculation below.
            if (arraySink.Length >= maxBinaryLength) throw new ArgumentOutOfRangeException(BinaryArraySizeExceeded);

            int targetOutSize = ((arraySink.Length * eightBits + fiveBits - 1) / fiveBits);
            var outputString = new System.Text.StringBuilder(targetOutSize);
            var arraySinkIdx = 1;
            int inRemaining = arraySink[0];
            int outRemaining = 8;

            while (outRemaining > 0 || arraySinkIdx < arraySink.Length)
            {
                if (outRemaining < fiveBits)
                {
                    // not enough bits left in currentByte to output a symbol, so shift in
                    // additional bits from inputArray. Thesea may only be some of the bits,
                    // but in that case it only happens if there is no more input, so even
                    // if there are not enough bits, it will be the last symbol
                    if (arraySinkIdx < arraySink.Length)
                    {
                        inRemaining = inRemaining << eightBits;
                        inRemaining = inRemaining | (arraySink[arraySinkIdx++] & 0xFF);
                        outRemaining += eightBits;
                    }
                    else
                    {
                        // With no input left, zeros are shifted in to fill out the last group, so
                        // the final character holds the leftover bits followed by zeros.
                        int pad = fiveBits - outRemaining;
                        inRemaining = inRemaining << ((pad & 0x1F));
                        outRemaining += pad;
                    }
                }

                // Takes the highest pending group, masks it with sinkSetLength, and uses it as an
                // index into sinkSet.
                int val = (sinkSetLength & (inRemaining >> ((outRemaining - fiveBits) & 0x1F)));
                outRemaining -= fiveBits;
                outputString.Append(sinkSet[val]);
            }

            if (ensurePadding)
            {
                // Pads with '=' up to a multiple of eight characters. For example, 13 characters
                // gives 13 % 8 = 5, so 3 are added. A length already divisible by 8 gives
                // padLength 8, which the ternary turns into no padding.
                var padLength = eightBits - outputString.Length % eightBits;
                if (padLength > 0)
                {
                    outputString.Append(new string('=', padLength == eightBits ? 0 : padLength));
                }
            }

            return outputString.ToString();
        }

        public class InvalidSinkLengthException : System.Exception
        {
            internal InvalidSinkLengthException(string message) : base(message) { }
        }

        private readonly static char[] sinkSet;
        private const string padding = "-";
        private readonly static int sinkSetLength;
        private readonly static int fiveBits;
        private readonly static Dictionary<char, int> sinkIndices = new Dictionary<char, int>();
        private const int eightBits = 8;
        private const int maxBinaryLength = 1 << 28;
        private const string BinaryArraySizeExceeded = "The byte array is too large to encode.";
        private const string NotSinkedCharacters = "Invalid character: ";

        /// <summary>
        /// Static field initializers run before this body, so sinkIndices already exists when it is
        /// filled here. The map gives each character its position in sinkSet, which Decode uses as
        /// that character's bit value.
        /// </summary>
        static ByteSink()
        {
            sinkSet = @"ACEGJLNPRSUWXZ6789".ToCharArray();
            sinkSetLength = sinkSet.Length - 0x1;
            fiveBits = NumberOfLeadingZeros(sinkSet.Length);
            for (var i = 0x0; i < sinkSet.Length; ++i)
            {
                sinkIndices[sinkSet[i]] = i;
            }
        }

        /// <summary>
        /// Counts the trailing zero bits of its argument, returning 32 for zero. It narrows the
        /// range by halves: a left shift that stays nonzero proves a set bit lies in the low part.
        /// For 32 (binary 100000) it returns 5.
        /// </summary>
        private static int NumberOfLeadingZeros(int decodeBytes)
        {
            if (decodeBytes == 0) return 0x20;
            int n = 0x1F;
            var y = decodeBytes << 0x10;
            if (y != 0)
            {
                n = n - 0x10;
                decodeBytes = y;
            }
            y = decodeBytes << 0x8;
            if (y != 0)
            {
                n = n - 0x8;
                decodeBytes = y;
            }
            y = decodeBytes << 0x4;
            if (y != 0)
            {
                n = n - 0x4;
                decodeBytes = y;
            }
            y = decodeBytes << 0x2;
            if (y != 0)
            {
                n = n - 0x2;
                decodeBytes = y;
            }
            // The unsigned shift reads bit 30 of the narrowed value; if that bit is set, the count
            // drops by one more.
            return n - (int)((uint)(decodeBytes << 0x1) >> 0x1F);
        }
    }
}
