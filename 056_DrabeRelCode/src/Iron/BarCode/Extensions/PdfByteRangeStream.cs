/*
 * Read-only stream that returns only the bytes of data covered by a list of (start, length) pairs,
 * skipping the gaps between them, so a consumer reads those regions as one continuous sequence.
 * Read keeps one cursor into data and moves it forward over the gaps, and ReadByte goes through
 * Read. Seek, Length, Position and the write members do not use the cursor.
 */
using System;
using System.IO;

namespace Iron.BarCode.Extensions
{
    internal class PdfByteRangeStream : Stream
    {
        readonly byte[] data;
        /// <summary>
        /// Holds pairs of start offset and length into data. Read indexes the last pair, so there
        /// must be an even count of at least two, and it assumes the pairs ascend with the last one
        /// ending furthest.
        /// </summary>
        readonly int[] ranges;
        readonly byte[] readByteBuffer = new byte[1];
        /// <summary>
        /// Absolute index into data of the next byte to return; it starts at 0.
        /// </summary>
        int position;
        internal PdfByteRangeStream(byte[] data, int[] ranges)
        {
            this.data = data;
            this.ranges = ranges;
        }
        public override void Flush()
        {
        }
        public override int Read(byte[] buffer, int offset, int maxlen)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException(aieuwh.lnhjeq(60468), aieuwh.lnhjeq(60466));
            }

            if ((offset < 0) || (offset > buffer.Length) || (maxlen < 0) || (offset + maxlen > buffer.Length) ||
                (offset + maxlen < 0))
            {
                throw new ArgumentOutOfRangeException(aieuwh.lnhjeq(60435), aieuwh.lnhjeq(60440));
            }

            if (maxlen == 0)
            {
                return 0;
            }

            // The end is the start plus the length of the last pair. At or past it the method
            // returns 0, which marks the end of the stream.
            if (position >= (ranges[ranges.Length - 2] + ranges[ranges.Length - 1]))
            {
                return 0;
            }

            for (int segIdx = 0; segIdx < ranges.Length; segIdx += 2)
            {
                int segBegin = ranges[segIdx];
                int segEnd = segBegin + ranges[segIdx + 1];

                // Take ranges {0, 100, 150, 50}. The first call copies bytes 0..99 and leaves
                // position at 100. The next call misses pair one, pair two moves it to 150, and it
                // copies 50 bytes to end at 200. After that the end check returns 0, and bytes
                // 100..149 are never returned.
                if (position < segBegin)
                {
                    position = segBegin;
                }

                if ((position >= segBegin) && (position < segEnd))
                {
                    // A call never crosses a pair boundary, so it can return fewer than maxlen
                    // bytes even when more data follows.
                    int bytesRead = Math.Min(maxlen, segEnd - position);

                    Array.Copy(data, position, buffer, offset, bytesRead);
                    position += bytesRead;
                    return bytesRead;
                }
            }

            return 0;
        }
        public override int ReadByte()
        {
            int r = Read(readByteBuffer, 0, 1);

            if (r != 1)
            {
                return -1;
            }

            // Gives 0 to 255 for a byte and -1 at the end, as Stream.ReadByte expects.
            return (int)readByteBuffer[0] & 0xff;
        }
        public override long Seek(long offset, SeekOrigin direction)
        {
            return 0;
        }
        public override void SetLength(long value)
        {
        }
        public override void Write(byte[] buffer, int offset, int count)
        {
        }
        public override void WriteByte(byte value)
        {
        }
        public override bool CanRead
        {
            get
            {
                return true;
            }
        }
        public override bool CanSeek
        {
            get
            {
                return false;
            }
        }
        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }
        public override long Length
        {
            get
            {
                return 0;
            }
        }
        public override long Position
        {
            set
            {
            }
            get
            {
                return 0;
            }
        }
    }
}
