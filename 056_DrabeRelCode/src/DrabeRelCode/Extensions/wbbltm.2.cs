/*
 * Reverses the byte order of integer and floating-point values in place, either one value passed
 * by ref or a run of array elements. Each routine splits a value into bytes with shifts, swaps
 * them and rebuilds the value with shifts and adds, so the result does not depend on the machine's
 * own byte order. The array forms without an offset forward to the offset forms, starting at
 * element 0. aakmly picks the 64-, 16- or 32-bit routine from its flags, and aakmlz builds its
 * 8-byte swap from aakmme plus a swap of the two halves.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wbbltm : IDisposable
    {
        /// <summary>
        /// Reverses all 4 bytes, so 0x11223344 becomes 0x44332211. The top byte is added unmasked
        /// and the int wraps, so 0x000000FF becomes 0xFF000000, which is negative.
        /// </summary>
        public static void aakmlw(ref int value)
        {
            byte[] bytes = new byte[4];
            bytes[0] = (byte)value;
            bytes[1] = (byte)(value >> 8);
            bytes[2] = (byte)(value >> 16);
            bytes[3] = (byte)(value >> 24);

            byte swap = bytes[0];
            bytes[0] = bytes[3];
            bytes[3] = swap;
            swap = bytes[1];
            bytes[1] = bytes[2];
            bytes[2] = swap;

            value = bytes[0] & 0xFF;
            value += (bytes[1] & 0xFF) << 8;
            value += (bytes[2] & 0xFF) << 16;
            value += bytes[3] << 24;
        }

        /// <summary>
        /// Mirrors the byte pairs 0-7, 1-6, 2-5 and 3-4, so 0x0102030405060708 becomes
        /// 0x0807060504030201.
        /// </summary>
        private static void aakmlx(ref ulong value)
        {
            byte[] bytes = new byte[8];
            bytes[0] = (byte)value;
            bytes[1] = (byte)(value >> 8);
            bytes[2] = (byte)(value >> 16);
            bytes[3] = (byte)(value >> 24);
            bytes[4] = (byte)(value >> 32);
            bytes[5] = (byte)(value >> 40);
            bytes[6] = (byte)(value >> 48);
            bytes[7] = (byte)(value >> 56);

            byte swap = bytes[0];
            bytes[0] = bytes[7];
            bytes[7] = swap;
            swap = bytes[1];
            bytes[1] = bytes[6];
            bytes[6] = swap;
            swap = bytes[2];
            bytes[2] = bytes[5];
            bytes[5] = swap;
            swap = bytes[3];
            bytes[3] = bytes[4];
            bytes[4] = swap;

            value = bytes[0] & (ulong)0xFF;
            value += (ulong)(bytes[1] & 0xFF) << 8;
            value += (ulong)(bytes[2] & 0xFF) << 16;
            value += (ulong)(bytes[3] & 0xFF) << 24;
            value += (ulong)(bytes[4] & 0xFF) << 32;
            value += (ulong)(bytes[5] & 0xFF) << 40;
            value += (ulong)(bytes[6] & 0xFF) << 48;
            value += (ulong)(bytes[7] & 0xFF) << 56;
        }

        /// <summary>
        /// isLong takes priority when both flags are set. With neither flag set, only the low 32
        /// bits are swapped.
        /// </summary>
        private static void aakmly(ref ulong value, bool isLong, bool isShort)
        {
            if (isLong)
            {
                aakmlx(ref value);
                return;
            }
            if (isShort)
            {
                short shortValue = (short)value;
                aakmlv(ref shortValue);
                // Converting the signed result back to ulong sign-extends it, so a swapped short
                // of 0xFF80 (-128) becomes 0xFFFFFFFFFFFFFF80. The int branch below does the same.
                value = (ulong)shortValue;
                return;
            }
            int intValue = (int)value;
            aakmlw(ref intValue);
            value = (ulong)intValue;
        }

        public static void aakmlz(ref double value)
        {
            // aakmme reverses each 4-byte half, then the halves trade places, which together
            // reverse all 8 bytes. The bytes are read and written through BitConverter in the same
            // machine order, so the net effect is the same on either endianness.
            byte[] bytes = BitConverter.GetBytes(value);
            int[] halves = new int[2];
            halves[0] = BitConverter.ToInt32(bytes, 0);
            halves[1] = BitConverter.ToInt32(bytes, 4);
            aakmme(halves, 2);

            int first = halves[0];
            halves[0] = halves[1];
            halves[1] = first;

            Buffer.BlockCopy(BitConverter.GetBytes(halves[0]), 0, bytes, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(halves[1]), 0, bytes, 4, 4);
            value = BitConverter.ToDouble(bytes, 0);
        }

        public static void aakmma(short[] values, int count)
        {
            aakmmb(values, 0, count);
        }

        /// <summary>
        /// Swaps the two bytes of count shorts starting at offset, so 0x1234 becomes 0x3412. If
        /// offset + count runs past the end of the array, the indexing throws.
        /// </summary>
        public static void aakmmb(short[] values, int offset, int count)
        {
            byte[] bytes = new byte[2];
            for (int index = 0; index < count; index++)
            {
                bytes[0] = (byte)values[offset];
                bytes[1] = (byte)(values[offset] >> 8);

                byte swap = bytes[1];
                bytes[1] = bytes[0];
                bytes[0] = swap;

                values[offset] = (short)(bytes[0] & 0xFF);
                // For 0x12F0, the high part is (short)0xF000, which is -4096. Adding the low part
                // 0x12 gives -4078, which is 0xF012.
                values[offset] += (short)((bytes[1] & 0xFF) << 8);
                offset++;
            }
        }

        public static void aakmmc(byte[] buffer, int count)
        {
            aakmmd(buffer, 0, count);
        }

        /// <summary>
        /// Treats the buffer as count 3-byte groups starting at offset and swaps the first and
        /// third byte of each group, so A,B,C becomes C,B,A. A count of zero or less changes
        /// nothing, and every group must fit inside the buffer.
        /// </summary>
        public static void aakmmd(byte[] buffer, int offset, int count)
        {
            while (count-- > 0)
            {
                byte swap = buffer[offset + 2];
                buffer[offset + 2] = buffer[offset];
                buffer[offset] = swap;
                offset += 3;
            }
        }

        public static void aakmme(int[] values, int count)
        {
            aakmmg(values, 0, count);
        }

        public static void aakmmf(long[] values, int count)
        {
            aakmmh(values, 0, count);
        }

        /// <summary>
        /// Swapping the byte pairs 0-3 and 1-2 fully reverses each element, the same result per
        /// element as aakmlw.
        /// </summary>
        public static void aakmmg(int[] values, int offset, int count)
        {
            byte[] bytes = new byte[4];
            for (int index = 0; index < count; index++)
            {
                bytes[0] = (byte)values[offset];
                bytes[1] = (byte)(values[offset] >> 8);
                bytes[2] = (byte)(values[offset] >> 16);
                bytes[3] = (byte)(values[offset] >> 24);

                byte swap = bytes[2];
                bytes[2] = bytes[1];
                bytes[1] = swap;
                swap = bytes[3];
                bytes[3] = bytes[0];
                bytes[0] = swap;

                values[offset] = bytes[0] & 0xFF;
                values[offset] += (bytes[1] & 0xFF) << 8;
                values[offset] += (bytes[2] & 0xFF) << 16;
                values[offset] += bytes[3] << 24;
                offset++;
            }
        }
    }
}
