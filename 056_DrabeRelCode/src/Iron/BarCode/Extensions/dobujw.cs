/*
 * A read-only stream that exposes only selected byte ranges of an in-memory file, skipping the
 * bytes between them. Read walks the range list, jumps its position over gaps to the next range
 * start and copies from at most one range per call, so callers loop until it returns 0. The
 * position lives only in this object and only Read moves it. The seek, length and write members
 * keep no state and do not change what Read returns.
 */
using System;
using System.IO;

namespace Iron.BarCode.Extensions
{
    internal class dobujw : Stream
    {
        /// <summary>
        /// Held by reference, so Read copies straight from the caller's array.
        /// </summary>
        private readonly byte[] fileBytes;
        private readonly int[] ranges;
        /// <summary>
        /// An absolute index into fileBytes, not an offset within the exposed data. It only grows,
        /// so the stream is read once from start to finish.
        /// </summary>
        private int position;
        /// <summary>
        /// A reused one-byte buffer, so ReadByte does not allocate on each call.
        /// </summary>
        private readonly byte[] singleByte = new byte[dobuln.cqlxap(0)];

        internal dobujw(byte[] fileBytes, int[] ranges)
        {
            this.fileBytes = fileBytes;
            this.ranges = ranges;
        }

        public override void Flush()
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
                throw new ArgumentNullException(dobulm.cqlxam(7522), dobulm.cqlxam(7524));
            // Arguments are checked before the range list is touched, so bad input fails the same
            // way whatever the ranges hold.
            if (offset < dobuln.cqlxap(1) || offset > buffer.Length || count < dobuln.cqlxap(1) || offset + count > buffer.Length || offset + count < dobuln.cqlxap(1))
                throw new ArgumentOutOfRangeException(dobulm.cqlxam(7493), dobulm.cqlxam(7502));

            if (count == 0)
                return dobuln.cqlxap(1);

            //if we are past the end of our range list? we won't read anymore in the real stream
            if (this.position >= this.ranges[this.ranges.Length - dobuln.cqlxap(2)] + ranges[this.ranges.Length -dobuln.cqlxap(0)])
                return 0;

            // Ranges are scanned in array order and assumed to be ascending. For ranges (start 0,
            // length 100) and (start 150, length 50), a second read at position 100 misses the
            // first range, is moved up to 150 by the step below, and copies from the second range.
            for (var i = dobuln.cqlxap(1); i < this.ranges.Length; i += dobuln.cqlxap(2))
            {
                var start = this.ranges[i];
                var end = start + this.ranges[i + dobuln.cqlxap(0)];

                // Moving the position up to the range start is how the gap between two ranges is
                // skipped without copying it.
                if (this.position < start)
                    this.position = start;

                //if this address is in range
                if (this.position >= start && this.position < end)
                {
                    //copy them into our output buffer
                    var readLength = Math.Min(count, end - this.position);
                    Array.Copy(this.fileBytes, this.position, buffer, offset, readLength);

                    //advance our position and return that we read it
                    this.position += readLength;
                    return readLength;
                }
            }

            //if we get here, our position was not in any of the ranges, just return nothing
            return 0;
        }

        public override int ReadByte()
        {
            var read = this.Read(this.singleByte, dobuln.cqlxap(1), dobuln.cqlxap(0));
            if (read != dobuln.cqlxap(0))
                return -1;

            return this.singleByte[dobuln.cqlxap(1)] & dobuln.cqlxap(18);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return dobuln.cqlxap(1);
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
                return dobuln.cqlxap(0) != 0;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return dobuln.cqlxap(1) != 0;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return dobuln.cqlxap(1) != 0;
            }
        }

        public override long Length
        {
            get
            {
                return dobuln.cqlxap(1);
            }
        }

        public override long Position
        {
            get
            {
                return dobuln.cqlxap(1);
            }
            set
            {
            }
        }
    }
}
