/*
 * Loads an entire stream into a byte array up front, then reads single bytes and two- and
 * four-byte unsigned values from it, relative to a movable cursor. The constructor positions the
 * stream, rejects streams above a length limit and copies the content into data. All later reads
 * use that array rather than the stream. bdlcna is built on bdlcnb, which is built on bdlcmz, so
 * the end-of-data fallback in bdlcmz also affects every wider read.
 */
using System;
using System.IO;
namespace DrabeRelCode.Extensions
{
    internal sealed class shygwz
    {
        private int position;
        private readonly byte[] data;
        private readonly int length;
        private readonly System.IO.Stream stream;
        internal shygwz(System.IO.Stream source)
        {
            this.stream = source;
            this.stream.Position = (long)shyhmb.dpdmfl(3);
            // The limit is checked before the length is cast to int and the array is allocated, so
            // an oversized stream throws ArgumentException before any buffer is created.
            if (this.stream.Length > shyhmb.dpdmfl(245))
            {
                throw new System.ArgumentException(shyhme.dpdmfv("", 59828), shyhme.dpdmfv("", 59597));
            }
            this.length = (int)this.stream.Length;
            this.data = new byte[this.length];
            this.stream.Read(this.data, shyhmb.dpdmfl(3), this.length);
        }
        private static void CopyStream(System.IO.Stream source, System.IO.Stream destination)
        {
            byte[] buffer = new byte[shyhmb.dpdmfl(80)];
            int read;
            while ((read = source.Read(buffer, shyhmb.dpdmfl(3), buffer.Length)) > shyhmb.dpdmfl(3))
            {
                destination.Write(buffer, shyhmb.dpdmfl(3), read);
            }
        }
        /// <summary>
        /// Offsets are relative to the cursor. An index at or past length returns a fixed fallback
        /// value instead of throwing, so a wide read near the end gets padded bytes.
        /// </summary>
        internal byte bdlcmz(int offset)
        {
            if (this.position + offset >= this.length)
            {
                return (byte)shyhmb.dpdmfl(3);
            }
            return this.data[this.position + offset];
        }
        /// <summary>
        /// Combines two 16-bit reads that are two bytes apart; the flag decides whether the first
        /// half or the second half ends up in the high position.
        /// </summary>
        internal uint bdlcna(int offset, bool bigEndian)
        {
            int value;
            if (!bigEndian)
            {
                value = this.bdlcnb(offset, shyhmb.dpdmfl(3) != 0) + this.bdlcnb(offset + shyhmb.dpdmfl(9), shyhmb.dpdmfl(3) != 0) * shyhmb.dpdmfl(80);
            }
            else
            {
                value = this.bdlcnb(offset, shyhmb.dpdmfl(2) != 0) * shyhmb.dpdmfl(80) + this.bdlcnb(offset + shyhmb.dpdmfl(9), shyhmb.dpdmfl(2) != 0);
            }
            return (uint)value;
        }
        /// <summary>
        /// Combines two adjacent bytes; the flag decides which of the two bytes is multiplied into
        /// the high position.
        /// </summary>
        internal ushort bdlcnb(int offset, bool bigEndian)
        {
            int value;
            if (!bigEndian)
            {
                value = this.bdlcmz(offset) + this.bdlcmz(offset + shyhmb.dpdmfl(2)) * shyhmb.dpdmfl(17);
            }
            else
            {
                value = this.bdlcmz(offset) * shyhmb.dpdmfl(17) + this.bdlcmz(offset + shyhmb.dpdmfl(2));
            }
            return (ushort)value;
        }
        internal int xcuxbn
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }
        /// <summary>
        /// Moves the cursor back to its starting value without touching data or the stream.
        /// </summary>
        public void bdlcnc()
        {
            this.position = shyhmb.dpdmfl(3);
        }
        public byte[] xcuxbo
        {
            get
            {
                return this.data;
            }
        }
        public int xcuxbp
        {
            get
            {
                return this.length;
            }
        }
        public System.IO.Stream xcuxbq
        {
            get
            {
                return this.stream;
            }
        }
    }
}
