namespace DrabeRelCode.Extensions
{
    internal abstract class BlockBufferWriter
    {
        private byte[] buffer;
        private int position;
        private int remaining;
        //
        // Summary:
        //     When overridden in a derived class, resets the writer.
        public abstract void Reset();
        //
        // Summary:
        //     When overridden in a derived class, handles a buffer that has been filled and
        //     returns a value indicating whether writing may go on.
        public abstract bool ProcessFullBuffer();
        //
        // Summary:
        //     When overridden in a derived class, completes the writing.
        public abstract void Complete();
        //
        // Summary:
        //     Stores one byte in the buffer. When the buffer becomes full it is handed
        //     to ProcessFullBuffer.
        //
        // Parameters:
        //   value:
        //     The byte to store.
        //
        // Returns:
        //     true if writing may go on; otherwise, false.
        public virtual bool WriteByte(int value)
        {
            // Only the low 8 bits of value are stored.
            buffer[position] = (byte)value;
            position += 1;
            remaining -= 1;
            // ProcessFullBuffer runs exactly once per block, when the last byte lands. Position
            // then equals the array length, so SetBuffer must be called again before the next
            // write.
            if (remaining != 0)
            {
                return true;
            }
            return ProcessFullBuffer();
        }
        //
        // Summary:
        //     Sets the buffer to write to and the offset at which writing starts.
        //
        // Parameters:
        //   target:
        //     The buffer to write to.
        //   offset:
        //     The offset of the first byte to write.
        protected void SetBuffer(byte[] target, int offset)
        {
            buffer = target;
            // The block runs from offset to the end of the array, so a 64-byte array with offset
            // 16 holds 48 bytes.
            remaining = target.Length - offset;
            position = offset;
        }

        //
        // Summary:
        //     Gets the number of bytes that still fit into the buffer.
        protected int Remaining
        {
            get
            {
                return remaining;
            }
        }

    }
}
