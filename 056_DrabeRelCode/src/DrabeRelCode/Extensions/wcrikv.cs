/*
 * Converts byte arrays to text and back by packing a fixed number of bits into each character.
 * xxpenc walks the bytes with a moving bit position and maps each extracted value through
 * EncodeValue. xxpenb reverses this with an integer buffer that collects decoded characters until
 * a whole byte is available. evticq and xxpend apply the same character-range tests that
 * DecodeChar uses, so text they accept decodes without throwing. The class keeps no state between
 * calls.
 */
using System;
using System.Linq;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrikv : wcrikx
    {
        public static bool evticq(global::System.String text)
        {
            if (text is null) throw new global::System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62264), wcrmye.sqfrgc(1196)));
            // Checks characters from a starting index in fixed steps and returns as soon as one
            // fails IsValidChar.
            for (var index = wcrmye.sqfrgc(3); index < text.Length; index += wcrmye.sqfrgc(2))
            {
                if (!IsValidChar(text[index])) return wcrmye.sqfrgc(3) != 0;
            }
            return wcrmye.sqfrgc(2) != 0;
        }

        public global::System.String xxpenc(global::System.Byte[] data)
        {
            if (data is null) throw new global::System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60085), wcrmye.sqfrgc(1197)));
            var result = new global::System.Text.StringBuilder();
            // bitEnd tracks where the next group ends within the current byte; the branches handle
            // a group that spills into the next byte, one ending exactly at the byte edge, and one
            // lying inside the current byte.
            var bitEnd = wcrmye.sqfrgc(29);
            for (var index = wcrmye.sqfrgc(3); index < data.Length; )
            {
                global::System.Byte value;
                if (bitEnd > wcrmye.sqfrgc(4))
                {
                    value = (global::System.Byte)(data[index++] >> (bitEnd - wcrmye.sqfrgc(29)));
                    // Skipping this on the last byte avoids indexing past the array, so the
                    // missing high bits of the final value stay zero.
                    if (index != data.Length)
                        value = (global::System.Byte)((global::System.Byte)(data[index] << (wcrmye.sqfrgc(74) - bitEnd)) >> wcrmye.sqfrgc(20) | value);
                    bitEnd -= wcrmye.sqfrgc(20);
                }
                else if (bitEnd == wcrmye.sqfrgc(4))
                {
                    value = (global::System.Byte)(data[index++] >> wcrmye.sqfrgc(20));
                    bitEnd = wcrmye.sqfrgc(29);
                }
                else
                {
                    // Here index is not advanced, because the current byte still holds bits for
                    // the following group.
                    value = (global::System.Byte)((global::System.Byte)(data[index] << (wcrmye.sqfrgc(4) - bitEnd)) >> wcrmye.sqfrgc(20));
                    bitEnd += wcrmye.sqfrgc(29);
                }
                result.Append(EncodeValue(value));
            }
            return result.ToString();
        }

        public global::System.Byte[] xxpenb(global::System.String text)
        {
            if (text is null) throw new global::System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62457), wcrmye.sqfrgc(1198)));
            // Integer division drops the trailing bits that cannot fill a whole byte.
            var result = new global::System.Byte[text.Length * wcrmye.sqfrgc(29) / wcrmye.sqfrgc(4)];
            // The main path preloads two characters, so shorter inputs are decoded directly here.
            if (text.Length < wcrmye.sqfrgc(20))
            {
                if (text.Length == wcrmye.sqfrgc(9))
                    result[wcrmye.sqfrgc(3)] = (global::System.Byte)(DecodeChar(text[wcrmye.sqfrgc(3)]) | DecodeChar(text[wcrmye.sqfrgc(2)]) << wcrmye.sqfrgc(29));
                else if (text.Length == wcrmye.sqfrgc(2))
                    result[wcrmye.sqfrgc(3)] = (global::System.Byte)DecodeChar(text[wcrmye.sqfrgc(3)]);
                return result;
            }
            // The second character's value is shifted above the first, and bits records how many
            // valid bits the buffer holds.
            var buffer = DecodeChar(text[wcrmye.sqfrgc(3)]) | DecodeChar(text[wcrmye.sqfrgc(2)]) << wcrmye.sqfrgc(29);
            var next = wcrmye.sqfrgc(9);
            var bits = wcrmye.sqfrgc(15);
            for (var index = wcrmye.sqfrgc(3); index < result.Length; index += wcrmye.sqfrgc(2))
            {
                result[index] = (global::System.Byte)buffer;
                buffer = buffer >> wcrmye.sqfrgc(4);
                bits -= wcrmye.sqfrgc(4);
                // Each new character is placed above the bits already held, until the buffer has
                // enough for a byte or the text runs out.
                while (bits < wcrmye.sqfrgc(4) && next < text.Length)
                {
                    buffer = buffer | DecodeChar(text[next++]) << bits;
                    bits += wcrmye.sqfrgc(29);
                }
            }
            return result;
        }

        public global::System.Boolean xxpend(global::System.Char character) => IsValidChar(character);

        /// <summary>
        /// Tests three character ranges in order and subtracts a range-specific offset; any other
        /// character throws ArgumentException.
        /// </summary>
        private static global::System.Int32 DecodeChar(global::System.Char character)
        {
            var code = (int)character;
            if (code < wcrmye.sqfrgc(309) && code > wcrmye.sqfrgc(49))
                return code - wcrmye.sqfrgc(195);
            if (code < wcrmye.sqfrgc(120) && code > wcrmye.sqfrgc(119))
                return code - wcrmye.sqfrgc(103);
            if (code < wcrmye.sqfrgc(944) && code > wcrmye.sqfrgc(254))
                return code - wcrmye.sqfrgc(274);
            throw new global::System.ArgumentException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62152), wcrmye.sqfrgc(1199)));
        }

        /// <summary>
        /// Inverse of DecodeChar for two ranges; a value past the second threshold throws.
        /// </summary>
        private static global::System.Char EncodeValue(global::System.Byte value)
        {
            if (value < wcrmye.sqfrgc(104))
                return (char)(value + wcrmye.sqfrgc(195));
            if (value < wcrmye.sqfrgc(75))
                return (char)(value + wcrmye.sqfrgc(103));
            throw new global::System.ArgumentException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62159), wcrmye.sqfrgc(764)));
        }

        /// <summary>
        /// Uses the same bounds as DecodeChar, so it returns true only for characters that
        /// DecodeChar maps.
        /// </summary>
        private static global::System.Boolean IsValidChar(global::System.Char character) => character < wcrmye.sqfrgc(309) && character > wcrmye.sqfrgc(49) || character < wcrmye.sqfrgc(120) && character > wcrmye.sqfrgc(119) || character < wcrmye.sqfrgc(944) && character > wcrmye.sqfrgc(254);
    }
}
