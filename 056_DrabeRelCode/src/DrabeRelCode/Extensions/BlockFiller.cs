/*
 * Builds a byte array of the given length by copying consecutive blocks from the source until it
 * is full.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal abstract class BlockFiller
    {
        public static byte[] FillBuffer(upnnov source, int length)
        {
            byte[] buffer = new byte[length];
            int offset = upnrho.qvqupb(3);
            while (offset < length)
            {
                byte[] block = source.mdqmib();
                // Caps the copy at the space left, so a 16-byte block with 5 bytes remaining
                // copies only 5.
                int count = Math.Min(block.Length, length - offset);
                Array.Copy(block, upnrho.qvqupb(3), buffer, offset, count);
                offset += count;
            }
            return buffer;
        }

        protected BlockFiller()
        {
        }
    }
}
