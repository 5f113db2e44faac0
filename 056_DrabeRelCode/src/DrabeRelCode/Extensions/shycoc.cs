/*
 * Holds two helpers used by the hashing code: a bit shuffle that ORs a left shift of a 64-bit word
 * with a right shift of the same word, and a 64-bit read from a byte array.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Resources;

using Microsoft.Win32;

namespace DrabeRelCode.Extensions
{
    internal static class shycoc
    {
        /// <summary>
        /// C# already masks ulong shift counts to their low six bits, so the explicit masks keep
        /// both counts in that range.
        /// </summary>
        public static ulong biidwi(ulong value, int bits)
        {
            return value << (bits & shyhmb.dpdmfl(162)) | value >> (shyhmb.dpdmfl(50) - bits & shyhmb.dpdmfl(162));
        }

        /// <summary>
        /// Reads eight bytes in platform byte order and throws if index plus eight exceeds the
        /// array length.
        /// </summary>
        public static ulong biidwj(byte[] bytes, int index)
        {
            return System.BitConverter.ToUInt64(bytes, index);
        }
    }
}
