/*
 * Builds a buffer that packs one bit per pixel for a width-by-height image. Each row takes a fixed
 * stride computed from the width, and the buffer size is height times that stride. BeginRow places
 * each row counting back from the end of the buffer, so rows are stored in reverse order. WriteBit
 * shifts bits into an accumulator and stores a byte at each group boundary. When the row's width
 * is reached, it pads the partial last byte and stores it. The constructor starts the first row,
 * but each later row needs its own BeginRow call.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class RowBitWriter
    {
        private int bitCount;

        private int accumulator;

        private readonly byte[] buffer;

        private readonly int width;

        private readonly int height;

        private int byteIndex;

        public RowBitWriter(int width, int height)
        {
            this.width = width;
            this.height = height;
            int size = (width + kytdkl.bpqynq(48)) / kytdkl.bpqynq(4) * height;
            this.buffer = new byte[size];
            // Opening the first row here lets the first row be written without calling BeginRow.
            this.BeginRow(kytdkl.bpqynq(3));
        }

        public void WriteBit(bool bit)
        {
            // Bits beyond the row width are dropped, so extra pixels cannot spill into the next
            // row.
            if (this.bitCount >= this.width)
            {
                return;
            }
            if (bit)
            {
                this.accumulator = (this.accumulator << kytdkl.bpqynq(2)) + kytdkl.bpqynq(2);
            }
            else
            {
                this.accumulator = this.accumulator << kytdkl.bpqynq(2);
            }
            this.bitCount += kytdkl.bpqynq(2);
            // When the masked bit count is zero, the accumulator has just completed a group and is
            // stored as one byte before being reset.
            if ((this.bitCount & kytdkl.bpqynq(48)) == 0)
            {
                this.buffer[this.byteIndex] = (byte)this.accumulator;
                this.byteIndex += kytdkl.bpqynq(2);
                this.accumulator = kytdkl.bpqynq(3);
                return;
            }
            if (this.bitCount == this.width)
            {
                // Shifting left by the unused bit count moves the last pixels to the top of the
                // byte and leaves the unused positions at the low end.
                int padding = kytdkl.bpqynq(4) - (this.bitCount & kytdkl.bpqynq(48));
                this.accumulator = this.accumulator << (padding & kytdkl.bpqynq(124));
                this.buffer[this.byteIndex] = (byte)this.accumulator;
            }
        }

        public void WritePixel(int value)
        {
            // Values below the threshold become set bits, and all others become clear bits.
            this.WriteBit(value < kytdkl.bpqynq(77));
        }

        public void BeginRow(int row)
        {
            this.bitCount = kytdkl.bpqynq(3);
            // The row index is subtracted from the end, so higher rows land nearer the start of
            // the buffer.
            this.byteIndex = (this.width + kytdkl.bpqynq(48)) / kytdkl.bpqynq(4) * (this.height - kytdkl.bpqynq(2) - row);
            this.accumulator = kytdkl.bpqynq(3);
        }

        public byte[] Data
        {
            get
            {
                return this.buffer;
            }
        }
    }
}
