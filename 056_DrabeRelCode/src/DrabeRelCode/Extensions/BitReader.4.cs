namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Reads bits from a byte buffer.
    /// </summary>
    internal sealed partial class BitReader
    {
        private uint bitsLeft;
        private readonly uint limit;
        private byte currentByte;
        private readonly uint startIndex;
        private uint byteIndex;
        private readonly byte[] data;

        internal BitReader(byte[] data, uint offset, uint limit)
        {
            this.data = data;
            startIndex = offset;
            this.limit = limit;
            byteIndex = offset;
            currentByte = data[(int) byteIndex];
            bitsLeft = (uint) wcrmye.sqfrgc(4);
        }

        /// <summary>
        /// Checks whether the bit at the given position is set.
        /// </summary>
        /// <param name="position">The position of the bit.</param>
        /// <returns><c>True</c> if the bit is set, otherwise <c>False</c>.</returns>
        internal bool IsSet(uint position)
        {
            if (position < limit)
            {
                vahwxj(position);
                uint remaining;
                return (PeekByte(out remaining) & wcrmye.sqfrgc(50)) > wcrmye.sqfrgc(3);
            }

            return wcrmye.sqfrgc(3) != 0;
        }

        // Advances the pointer in the buffer and gets the next byte.
        internal void MoveToNextByte()
        {
            byteIndex += (uint) wcrmye.sqfrgc(2);
            currentByte = data[(int) byteIndex];
            bitsLeft = (uint) wcrmye.sqfrgc(4);
        }

        /// <summary>
        /// Gets the unread bits of the current byte, aligned to its top.
        /// </summary>
        /// <param name="remaining">Returns how many bits of the current byte are still left.</param>
        /// <returns>The bits that were read.</returns>
        internal byte PeekByte(out uint remaining)
        {
            if ((int) bitsLeft == wcrmye.sqfrgc(4))
            {
                remaining = (uint) wcrmye.sqfrgc(4);
                return currentByte;
            }

            remaining = bitsLeft;
            return (byte) (currentByte << ((wcrmye.sqfrgc(4) - (int) bitsLeft) & wcrmye.sqfrgc(108)));
        }

        /// <summary>
        /// Skips the given number of bits of the current byte.
        /// </summary>
        /// <param name="count">The number of bits that should be skipped.</param>
        internal void Consume(uint count)
        {
            if (count == bitsLeft)
            {
                MoveToNextByte();
                return;
            }

            bitsLeft -= count;
        }
    }
}
