/*
 * Converts byte arrays to strings and back by splitting the bits into fixed-width values and
 * mapping each value to a character from one of several character ranges. wrjikx walks the bytes
 * with a byte cursor plus a bit position and emits one character per value through ValueToChar.
 * wrjikw reverses this by adding character values from CharToValue into an int buffer and taking
 * bytes off its low end. wrjiks and wrjiky accept exactly the characters that CharToValue maps, so
 * text that passes them decodes without an ArgumentException. None of the methods reads or writes
 * fields, so calls can come in any order.
 */
using System;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class shycnr : shycnt
    {
        /// <summary>
        /// Scans every character and returns false at the first one outside the accepted ranges; an
        /// empty string returns true.
        /// </summary>
        public static bool wrjiks(string text)
        {
            if (text == null)
            {
                // The exception message comes from the helper calls rather than from a literal
                // parameter name.
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62004), shyhmb.dpdmfl(1384)));
            }

            for (int index = shyhmb.dpdmfl(3); index < text.Length; index += shyhmb.dpdmfl(2))
            {
                if (!IsValidChar(text[index]))
                {
                    return false;
                }
            }

            return true;
        }

        public string wrjikx(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62832), shyhmb.dpdmfl(1385)));
            }

            // index points at the byte being read, and bitPosition tracks where the next value
            // starts within that byte; together they form the read cursor.
            var builder = new StringBuilder();
            int index = shyhmb.dpdmfl(3);
            int bitPosition = shyhmb.dpdmfl(29);
            byte value;
            while (index < data.Length)
            {
                // There are three cases: the value runs past the current byte into the next one,
                // it ends exactly at the byte boundary, or it fits inside the current byte, which
                // is then reused.
                if (bitPosition > shyhmb.dpdmfl(4))
                {
                    value = (byte)(data[index++] >> (bitPosition - shyhmb.dpdmfl(29) & shyhmb.dpdmfl(100)));
                    // At the last byte there is no following byte to supply high bits, so the
                    // value keeps only the bits already taken.
                    if (index != data.Length)
                    {
                        // The inner cast to byte drops bits shifted above bit 7 before the right
                        // shift, which keeps only the part of the next byte that belongs to this
                        // value.
                        value = (byte)((byte)(data[index] << (shyhmb.dpdmfl(74) - bitPosition & shyhmb.dpdmfl(100))) >> shyhmb.dpdmfl(20) | value);
                    }

                    bitPosition -= shyhmb.dpdmfl(20);
                }
                else if (bitPosition == shyhmb.dpdmfl(4))
                {
                    value = (byte)(data[index++] >> shyhmb.dpdmfl(20));
                    bitPosition -= shyhmb.dpdmfl(20);
                }
                else
                {
                    // index is not advanced here, so the next iteration reads the same byte again
                    // from the updated bitPosition.
                    value = (byte)((byte)(data[index] << (shyhmb.dpdmfl(4) - bitPosition & shyhmb.dpdmfl(100))) >> shyhmb.dpdmfl(20));
                    bitPosition += shyhmb.dpdmfl(29);
                }

                // ValueToChar throws ArgumentException if the value falls outside both of its
                // bands.
                builder.Append(ValueToChar(value));
            }

            return builder.ToString();
        }

        public byte[] wrjikw(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 58055), shyhmb.dpdmfl(1386)));
            }

            // Integer division truncates, so trailing bits from characters that don't fill a whole
            // byte are dropped.
            var result = new byte[text.Length * shyhmb.dpdmfl(29) / shyhmb.dpdmfl(4)];

            // Short input skips the buffer loop; only two specific lengths fill the first byte,
            // and any other short length returns the array as allocated.
            if (text.Length < shyhmb.dpdmfl(20))
            {
                if (text.Length == shyhmb.dpdmfl(9))
                {
                    result[shyhmb.dpdmfl(3)] = (byte)(CharToValue(text[shyhmb.dpdmfl(3)]) | CharToValue(text[shyhmb.dpdmfl(2)]) << shyhmb.dpdmfl(29));
                }
                else if (text.Length == shyhmb.dpdmfl(2))
                {
                    result[shyhmb.dpdmfl(3)] = (byte)CharToValue(text[shyhmb.dpdmfl(3)]);
                }

                return result;
            }

            // The buffer starts with the first two character values, the second shifted above the
            // first.
            int buffer = CharToValue(text[shyhmb.dpdmfl(3)]) | CharToValue(text[shyhmb.dpdmfl(2)]) << shyhmb.dpdmfl(29);
            int bitsInBuffer = shyhmb.dpdmfl(15);
            int charIndex = shyhmb.dpdmfl(9);
            for (int byteIndex = shyhmb.dpdmfl(3); byteIndex < result.Length; byteIndex += shyhmb.dpdmfl(2))
            {
                // Each pass writes the low bits of the buffer, shifts them out, then refills from
                // the text until enough bits remain or the text runs out.
                result[byteIndex] = (byte)buffer;
                buffer = buffer >> shyhmb.dpdmfl(4);
                bitsInBuffer -= shyhmb.dpdmfl(4);
                while (bitsInBuffer < shyhmb.dpdmfl(4) && charIndex < text.Length)
                {
                    buffer |= CharToValue(text[charIndex++]) << (bitsInBuffer & shyhmb.dpdmfl(100));
                    bitsInBuffer += shyhmb.dpdmfl(29);
                }
            }

            return result;
        }

        public bool wrjiky(char character)
        {
            return IsValidChar(character);
        }

        private static int CharToValue(char character)
        {
            int value = character;
            // The ranges are tested in order, each with its own offset; a character outside all of
            // them throws ArgumentException.
            if (value > shyhmb.dpdmfl(50) && value < shyhmb.dpdmfl(204))
            {
                return value - shyhmb.dpdmfl(155);
            }

            if (value < shyhmb.dpdmfl(159) && value > shyhmb.dpdmfl(153))
            {
                return value - shyhmb.dpdmfl(105);
            }

            if (value < shyhmb.dpdmfl(253) && value > shyhmb.dpdmfl(83))
            {
                return value - shyhmb.dpdmfl(238);
            }

            throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 62108), shyhmb.dpdmfl(1387)));
        }

        private static char ValueToChar(byte value)
        {
            // Two value bands map back to characters, and larger values throw.
            if (value < shyhmb.dpdmfl(106))
            {
                return (char)(value + shyhmb.dpdmfl(155));
            }

            if (value < shyhmb.dpdmfl(75))
            {
                return (char)(value + shyhmb.dpdmfl(105));
            }

            throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 57664), shyhmb.dpdmfl(1388)));
        }

        private static bool IsValidChar(char character)
        {
            // Mirrors the ranges in CharToValue, so a character accepted here never reaches the
            // throw there.
            if (character < shyhmb.dpdmfl(204) && character > shyhmb.dpdmfl(50))
            {
                return true;
            }

            if (character < shyhmb.dpdmfl(159) && character > shyhmb.dpdmfl(153))
            {
                return true;
            }

            return character < shyhmb.dpdmfl(253) && character > shyhmb.dpdmfl(83);
        }
    }
}
