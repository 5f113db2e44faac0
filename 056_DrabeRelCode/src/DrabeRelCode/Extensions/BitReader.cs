/*
 * Reads single bits from a byte array, addressing them by a bit index counted from a starting byte
 * offset. Seek turns a bit index into a byte position plus the count of unread bits left in that
 * byte. GetAlignedByte shifts the current byte so its next unread bit moves to the top, and
 * ReadBitAt combines the two to test one bit. An index at or beyond the limit yields a fixed
 * result without any read. NextByte and Skip move the cursor forward in sequence.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class BitReader
    {
        private uint bitsLeft;

        private readonly uint limit;

        private byte currentByte;

        private readonly uint start;

        private uint position;

        private readonly byte[] data;

        internal BitReader(byte[] data, uint offset, uint limit)
        {
            this.data = data;
            this.start = offset;
            this.limit = limit;
            this.position = offset;
            // The first byte is loaded eagerly, so the offset must lie inside the array.
            this.currentByte = data[(int)this.position];
            this.bitsLeft = (uint)kytdkl.bpqynq(4);
        }

        internal bool ReadBitAt(uint bitIndex)
        {
            if (bitIndex < this.limit)
            {
                this.Seek(bitIndex);
                uint remaining;
                // The aligned byte is masked, and the result is true when any masked bit is set.
                return (this.GetAlignedByte(out remaining) & kytdkl.bpqynq(77)) > kytdkl.bpqynq(3);
            }
            return kytdkl.bpqynq(3) != 0;
        }

        internal void NextByte()
        {
            uint next = this.position + (uint)kytdkl.bpqynq(2);
            this.position = next;
            // The next byte is also loaded eagerly, so advancing past the end of the array throws
            // IndexOutOfRangeException.
            this.currentByte = this.data[(int)next];
            this.bitsLeft = (uint)kytdkl.bpqynq(4);
        }

        internal byte GetAlignedByte(out uint remaining)
        {
            if ((int)this.bitsLeft != kytdkl.bpqynq(4))
            {
                remaining = this.bitsLeft;
                return (byte)(this.currentByte << (kytdkl.bpqynq(4) - (int)this.bitsLeft & kytdkl.bpqynq(124)));
            }
            remaining = (uint)kytdkl.bpqynq(4);
            return this.currentByte;
        }

        internal void Seek(uint bitIndex)
        {
            // The high part of the bit index selects the byte relative to start, and its low part
            // decides how many bits of that byte remain unread.
            this.position = this.start + (bitIndex >> kytdkl.bpqynq(20));
            this.currentByte = this.data[(int)this.position];
            this.bitsLeft = (uint)kytdkl.bpqynq(4) - (bitIndex & (uint)kytdkl.bpqynq(48));
        }

        internal void Skip(uint count)
        {
            // The count must not exceed bitsLeft. Consuming exactly the remaining bits moves on to
            // the next byte, and a smaller count only reduces bitsLeft.
            if (count == this.bitsLeft)
            {
                this.NextByte();
                return;
            }
            this.bitsLeft -= count;
        }
    }
}
