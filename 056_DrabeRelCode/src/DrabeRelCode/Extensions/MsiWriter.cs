/*
 * Turns a string into an MSI module array in two passes: the first rejects any character missing
 * from MsiReader's alphabet, and the second writes a start pattern, one NUMBER_PATTERNS entry per
 * character chosen by its alphabet index, and an end pattern. Every pattern goes through the base
 * class's AppendPattern starting with a bar, into an array sized up front from the character
 * count.
 */
using System;
using System.Collections.Generic;
using ZXing;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Writer for <see cref="BarcodeFormat.MSI"/>
    /// </summary>
    internal sealed class MsiWriter : OneDimensionalCodeWriter
    {
        private static readonly Int32[] START_PATTERN;
        private static readonly Int32[] END_PATTERN;
        private static readonly Int32[][] NUMBER_PATTERNS;
        private static readonly IList<BarcodeFormat> SUPPORTED_WRITE_FORMATS;

        protected override IList<BarcodeFormat> SupportedWriteFormats
        {
            get
            {
                return SUPPORTED_WRITE_FORMATS;
            }
        }

        public override bool[] Encode(string contents)
        {
            Int32 length = contents.Length;

            for (Int32 i = 0; i < length; i += 1)
            {
                Int32 index = MsiReader.ALPHABET_STRING.IndexOf(contents[i]);

                if (index < 0)
                {
                    throw new ArgumentException("Requested content contains a non-encodable character: '" + contents[i] + "'");
                }
            }

            // Sized as 3 start modules, 12 per character and 4 end modules; "42" gives 3 + 24 + 4
            // = 31, and empty input gives 7.
            Int32 expectedSize = 3 + length * 12 + 4;
            var code = new Boolean[expectedSize];
            // The start pattern is written at offset 0, so the width it returns is also the next
            // write position.
            Int32 pos = AppendPattern(code, 0, START_PATTERN, true);

            for (Int32 i = 0; i < length; i += 1)
            {
                Int32 index = MsiReader.ALPHABET_STRING.IndexOf(contents[i]);
                Int32[] pattern = NUMBER_PATTERNS[index];
                pos += AppendPattern(code, pos, pattern, true);
            }
            AppendPattern(code, pos, END_PATTERN, true);
            return code;
        }
    }
}
