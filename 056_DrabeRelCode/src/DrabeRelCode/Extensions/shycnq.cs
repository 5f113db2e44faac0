/*
 * Converts between byte arrays and text by packing groups of bytes into a uint and writing each
 * group as a fixed number of digit characters from one character range. A single special character
 * stands for a full all-zero group. wrjikx encodes through AppendGroup, and wrjikw decodes through
 * WriteGroup. Both trim a short final group by a skip count, so the output length follows the
 * input length. qmnujg and wrjiky test characters with the same range-or-special rule.
 */
using System;
using System.IO;
using System.Text;

#pragma warning disable

namespace DrabeRelCode.Extensions
{
    sealed class shycnq : shycnt
    {
        /// <summary>
        /// Per-position multipliers used by wrjikw: the digit at position num of a group is scaled
        /// by groupWeights[num] before it is added to the group total.
        /// </summary>
        private static readonly uint[] groupWeights;

        /// <summary>
        /// Returns true for an empty string, since no character is tested, and stops at the first
        /// character that IsEncodableChar rejects.
        /// </summary>
        public static bool qmnujg(string atz)
        {
            if (atz == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 58725), shyhmb.dpdmfl(1378)));
            }

            for (int i = 0; i < atz.Length; i++)
            {
                if (!IsEncodableChar(atz[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public string wrjikx(byte[] aqrq)
        {
            if (aqrq == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 57435), shyhmb.dpdmfl(1379)));
            }

            StringBuilder stringBuilder = new StringBuilder(aqrq.Length * shyhmb.dpdmfl(29) / shyhmb.dpdmfl(10));
            uint num = 0u;
            int count = 0;
            for (int j = 0; j < aqrq.Length; j++)
            {
                byte b = aqrq[j];
                // Each byte is shifted to a lower position than the one before it, so the first
                // byte of a group lands in the high bits, which is the order WriteGroup writes
                // them back out.
                num |= (uint)b << (shyhmb.dpdmfl(105) - count * shyhmb.dpdmfl(4));
                count++;
                if (count == shyhmb.dpdmfl(10))
                {
                    // A full all-zero group becomes the single special character instead of a
                    // digit group; a zero partial group at the end still goes through AppendGroup.
                    if (num == 0u)
                    {
                        stringBuilder.Append((char)shyhmb.dpdmfl(252));
                    }
                    else
                    {
                        AppendGroup(stringBuilder, num, 0);
                    }

                    count = 0;
                    num = 0u;
                }
            }

            // Trailing bytes that did not fill a group are encoded with their missing low
            // positions left zero, and skip tells AppendGroup how many trailing characters to
            // drop.
            if (count > 0)
            {
                AppendGroup(stringBuilder, num, shyhmb.dpdmfl(10) - count);
            }

            return stringBuilder.ToString();
        }

        public byte[] wrjikw(string aqrm)
        {
            if (aqrm == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 57843), shyhmb.dpdmfl(1380)));
            }

            MemoryStream memoryStream = new MemoryStream(aqrm.Length * shyhmb.dpdmfl(10) / shyhmb.dpdmfl(29));
            try
            {
                int num = 0;
                uint num2 = 0u;
                for (int e = 0; e < aqrm.Length; e++)
                {
                    char c = aqrm[e];
                    // The special character expands to a zero group only at a group boundary; num
                    // is zero there, so num2 has just been reset and WriteGroup emits zero bytes.
                    if (c == (char)shyhmb.dpdmfl(252) && num == 0)
                    {
                        WriteGroup(memoryStream, num2, 0);
                        continue;
                    }

                    if (c < shyhmb.dpdmfl(76) || c > shyhmb.dpdmfl(178))
                    {
                        throw new FormatException(shycxr.jhdhry(shyhme.dpdmfv("", 58978), shyhmb.dpdmfl(1381)));
                    }

                    try
                    {
                        // Checked arithmetic turns a digit sequence whose value does not fit in a
                        // uint into a FormatException instead of wrapping silently.
                        num2 = checked(num2 + (uint)(groupWeights[num] * (c - shyhmb.dpdmfl(76))));
                    }
                    catch (OverflowException inner)
                    {
                        throw new FormatException(shycxr.jhdhry(shyhme.dpdmfv("", 63132), shyhmb.dpdmfl(1382)), inner);
                    }

                    num++;
                    if (num == shyhmb.dpdmfl(29))
                    {
                        WriteGroup(memoryStream, num2, 0);
                        num = 0;
                        num2 = 0u;
                    }
                }

                // A final group of exactly one character is rejected; longer partial groups are
                // padded below.
                if (num == 1)
                {
                    throw new FormatException(shycxr.jhdhry(shyhme.dpdmfv("", 61252), shyhmb.dpdmfl(715)));
                }

                if (num > 1)
                {
                    // Missing positions are filled with one fixed digit value, and skip then drops
                    // as many output bytes as there were missing characters.
                    for (int i = num; i < shyhmb.dpdmfl(29); i++)
                    {
                        try
                        {
                            num2 = checked(num2 + unchecked((uint)shyhmb.dpdmfl(187)) * groupWeights[i]);
                        }
                        catch (OverflowException inner3)
                        {
                            throw new FormatException(shycxr.jhdhry(shyhme.dpdmfv("", 63685), shyhmb.dpdmfl(1383)), inner3);
                        }
                    }

                    WriteGroup(memoryStream, num2, shyhmb.dpdmfl(29) - num);
                }

                return memoryStream.ToArray();
            }
            finally
            {
                // ToArray has already copied the contents, so disposing the stream here does not
                // affect the returned array.
                if (memoryStream != null)
                {
                    ((IDisposable)memoryStream).Dispose();
                }
            }
        }

        public bool wrjiky(char aqru)
        {
            return IsEncodableChar(aqru);
        }

        private static bool IsEncodableChar(char c)
        {
            if (c >= shyhmb.dpdmfl(76) && c <= shyhmb.dpdmfl(178))
            {
                return true;
            }

            return c == shyhmb.dpdmfl(252);
        }

        private static void AppendGroup(StringBuilder builder, uint value, int skip)
        {
            char[] array = new char[shyhmb.dpdmfl(29)];
            // Digits come out least significant first by repeated remainder and division, filling
            // the array from the end so that index 0 holds the most significant digit.
            for (int num = shyhmb.dpdmfl(10); num >= 0; num--)
            {
                array[num] = (char)((int)(value % (uint)shyhmb.dpdmfl(38)) + shyhmb.dpdmfl(76));
                value /= (uint)shyhmb.dpdmfl(38);
            }

            if (skip != 0)
            {
                // Resizing keeps the leading characters and drops skip characters from the end,
                // which are the low-order digits.
                Array.Resize(ref array, shyhmb.dpdmfl(29) - skip);
            }

            builder.Append(array);
        }

        private static void WriteGroup(Stream stream, uint value, int skip)
        {
            // Bytes are written most significant first; each early return stops after the first,
            // second or third byte when skip matches the value for that length.
            stream.WriteByte((byte)(value >> shyhmb.dpdmfl(105)));
            if (skip == shyhmb.dpdmfl(20))
            {
                return;
            }

            stream.WriteByte((byte)((int)(value >> shyhmb.dpdmfl(74)) & shyhmb.dpdmfl(27)));
            if (skip == shyhmb.dpdmfl(9))
            {
                return;
            }

            stream.WriteByte((byte)((int)(value >> shyhmb.dpdmfl(4)) & shyhmb.dpdmfl(27)));
            if (skip == 1)
            {
                return;
            }

            stream.WriteByte((byte)((int)value & shyhmb.dpdmfl(27)));
        }
    }
}
