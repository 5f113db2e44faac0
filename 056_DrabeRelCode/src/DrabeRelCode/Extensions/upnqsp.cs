/*
 * Loads an entire stream into memory and serves bytes and unsigned 16- and 32-bit integers from
 * it, all positioned relative to an adjustable offset. The constructor rewinds the stream, rejects
 * lengths above a limit and copies the contents into a buffer of exactly that length. The 32-bit
 * read is built from two 16-bit reads, and each 16-bit read from two single-byte reads, so every
 * access goes through the bounds check in uaveid.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnqsp
    {
        private const int CopyBufferSize = 0x10000;
        private int offset;
        private readonly byte[] data;
        private readonly int length;
        private readonly Stream stream;

        internal upnqsp(Stream source)
        {
            stream = source;
            // Rewinding first makes the buffer start at byte zero, whatever the caller's position
            // was.
            stream.Position = 0;

            if (stream.Length > upnrho.qvqupb(245))
            {
                throw new ArgumentException(upnrhr.qvqupl("", 57460), upnrhr.qvqupl("", 62051));
            }

            length = (int)stream.Length;
            data = new byte[length];
            stream.Read(data, 0, length);
        }

        private static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[CopyBufferSize];
            int read;

            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, read);
            }
        }

        internal byte uaveid(int index)
        {
            // Only the upper bound is checked, so a read past the end returns 0; with length 4,
            // offset 2 and index 2 the sum is 4 and gives 0. A negative sum reaches the array and
            // throws.
            if (offset + index >= length)
            {
                return 0;
            }

            return data[offset + index];
        }

        internal uint uaveie(int index, bool bigEndian)
        {
            if (bigEndian == false)
            {
                // Little-endian puts the low half at index, so bytes 01 02 03 04 become 0x0201 +
                // 0x0403 * 0x10000 = 0x04030201.
                return (uint)(uaveif(index, false) + uaveif(index + 2, false) * 0x10000);
            }

            // Big-endian puts the high half first, so bytes 01 02 03 04 become 0x0102 * 0x10000 +
            // 0x0304 = 0x01020304.
            return (uint)(uaveif(index, true) * 0x10000 + uaveif(index + 2, true));
        }

        internal ushort uaveif(int index, bool bigEndian)
        {
            return (ushort)(bigEndian ?
                uaveid(index) * 0x100 + uaveid(index + 1) :
                uaveid(index) + uaveid(index + 1) * 0x100);
        }

        internal int gulskn
        {
            get
            {
                return offset;
            }
            // The value is not validated; offsets beyond the data make reads return zero.
            set
            {
                offset = value;
            }
        }

        public void uaveig()
        {
            offset = 0;
        }

        public byte[] gulsko => data;

        public int gulskp => length;

        public Stream gulskq => stream;
    }
}
