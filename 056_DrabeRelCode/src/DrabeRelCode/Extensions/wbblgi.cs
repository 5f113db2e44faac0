/*
 * Gives the hash code a 64-bit rotate-left and a little-endian-agnostic 8-byte read.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class wbblgi
    {
        public static UInt64 faetjw(UInt64 value, int count)
        {
            // Shift counts use count mod 64; at 0 the right shift by 64 also masks to 0, so value
            // is returned unchanged.
            return ((UInt64)value << (int)(count & 0x3f)) | ((UInt64)value >> (int)(0x40 - (count & 0x3f)));
        }

        public static ulong faetjx(byte[] data, int index)
        {
            return BitConverter.ToUInt64(data, index);
        }
    }
}
