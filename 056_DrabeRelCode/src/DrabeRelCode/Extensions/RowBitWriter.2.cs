namespace DrabeRelCode.Extensions
{
    /// <summary>
    ///     Bit buffer that writes a fixed number of bits per row into packed bytes.
    /// </summary>
    internal sealed class RowBitWriter
    {
        private int bitPosition;
        private int currentByte;
        private readonly byte[] buffer;
        private readonly int width;
        private readonly int height;
        // the index of the byte that is currently being filled
        private int byteIndex;

        public RowBitWriter(int width, int height)
        {
            this.width = width;
            this.height = height;
            int size = (width + wcrmye.sqfrgc(47)) / wcrmye.sqfrgc(4) * height;
            buffer = new byte[size];
            StartRow(wcrmye.sqfrgc(3));
        }

        /// <summary>
        ///  Adds a bit to the end of the current row.
        /// </summary>
        /// <param name="bit">The bit to be added.</param>
        public void AppendBit(bool bit)
        {
            if (bitPosition >= width)
            {
                return;
            }

            if (bit)
            {
                currentByte = (currentByte << wcrmye.sqfrgc(2)) + wcrmye.sqfrgc(2);
            }
            else
            {
                currentByte = currentByte << wcrmye.sqfrgc(2);
            }

            bitPosition += wcrmye.sqfrgc(2);

            if ((bitPosition & wcrmye.sqfrgc(47)) == 0)
            {
                buffer[byteIndex] = (byte) currentByte;
                currentByte = wcrmye.sqfrgc(3);
                byteIndex += wcrmye.sqfrgc(2);
                return;
            }

            // Padding check: the row ends inside a byte
            if (bitPosition == width)
            {
                int padding = wcrmye.sqfrgc(4) - (bitPosition & wcrmye.sqfrgc(47));
                currentByte = currentByte << (padding & wcrmye.sqfrgc(108));
                buffer[byteIndex] = (byte) currentByte;
            }
        }

        /// <inheritdoc cref="AppendBit(bool)"/>
        public void AppendBit(int bit)
        {
            AppendBit(bit < wcrmye.sqfrgc(50));
        }

        /// <summary>
        ///     Goes to the beginning of the given row of the buffer.
        /// </summary>
        public void StartRow(int row)
        {
            bitPosition = wcrmye.sqfrgc(3);
            byteIndex = (width + wcrmye.sqfrgc(47)) / wcrmye.sqfrgc(4) *
                        (height - wcrmye.sqfrgc(2) - row);
            currentByte = wcrmye.sqfrgc(3);
        }

        /// <summary>
        /// Gets the raw byte data.
        /// </summary>
        public byte[] Data => buffer;
    }
}
