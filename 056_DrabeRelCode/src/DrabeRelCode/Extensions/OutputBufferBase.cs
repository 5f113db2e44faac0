namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Base for writers that fill a fixed byte buffer and hand it on when it is full.
	/// </summary>
	internal abstract class OutputBufferBase
	{
		private byte[] buffer;
		private int position;
		private int remaining;

		public abstract void Prepare();

		/// <summary>
		/// Called when the buffer is full; returns true if writing may continue.
		/// </summary>
		public abstract bool FlushBuffer();

		public abstract void Complete();

		/// <summary>
		/// Writes one byte into the buffer, flushing it once it is full.
		/// </summary>
		public virtual bool WriteByte(int value)
		{
			buffer[position] = (byte)value;
			position++;
			remaining--;
			// FlushBuffer runs only when this byte filled the buffer; it must call SetBuffer
			// before returning true, or the next write overruns.
			return remaining != 0 || FlushBuffer();
		}

		protected void SetBuffer(byte[] target, int offset)
		{
			buffer = target;
			// For example, a 10-byte target at offset 4 leaves 6 writable bytes.
			remaining = target.Length - offset;
			position = offset;
		}

		protected int Remaining
		{
			get
			{
				return remaining;
			}
		}
	}
}
