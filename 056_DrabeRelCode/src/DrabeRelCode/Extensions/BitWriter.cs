/*
 * Accumulates bit fields in a buffer and writes them to the wrapped stream a byte at a time,
 * counting the bytes written. WriteBits is the only path that appends to the buffer; WriteByte,
 * WriteUInt32 and WritePadding all go through it. Flush pads the buffer and then writes a final
 * byte from what remains.
 */
using System.IO;


namespace DrabeRelCode.Extensions
{
	internal sealed class BitWriter
	{

		/// <summary>
		/// Holds bits not yet written to the stream; bitCount says how many of them are pending.
		/// </summary>
		private uint bitBuffer;

		private int bitCount;

		private System.IO.Stream stream;

		private int bytesWritten;

		public BitWriter(System.IO.Stream output)
		{
			stream = output;
		}

		public byte CurrentByte
		{
			get
			{
				return (byte)((int)(bitBuffer >> (kytdkl.bpqynq(57) - bitCount & kytdkl.bpqynq(124))) & kytdkl.bpqynq(27));
			}
		}

		public int BitCount
		{
			get
			{
				return bitCount;
			}
		}

		public int BytesWritten
		{
			get
			{
				return bytesWritten;
			}
		}

		/// <summary>
		/// Pending bits are drained to the stream before the new value is appended, so this call's
		/// bits stay buffered until a later call or Flush.
		/// </summary>
		public void WriteBits(int count, uint value)
		{
			int pending = bitCount;
			uint buffer = bitBuffer;
			while (pending >= kytdkl.bpqynq(4))
			{
				stream.WriteByte((byte)((int)(buffer >> kytdkl.bpqynq(129)) & kytdkl.bpqynq(27)));
				bytesWritten += kytdkl.bpqynq(2);
				buffer = buffer << kytdkl.bpqynq(4);
				pending -= kytdkl.bpqynq(4);
			}
			// The shift depends on both pending and count, so the new field lands right after the
			// bits already held.
			bitBuffer = buffer | value << (kytdkl.bpqynq(57) - pending - count & kytdkl.bpqynq(124));
			bitCount = pending + count;
		}

		public void WriteByte(byte value)
		{
			WriteBits(kytdkl.bpqynq(4), value);
		}

		/// <summary>
		/// The four fields are taken from the largest shift down to the smallest, so they go out in
		/// that order.
		/// </summary>
		public void WriteUInt32(uint value)
		{
			WriteBits(kytdkl.bpqynq(4), value >> kytdkl.bpqynq(129) & (uint)kytdkl.bpqynq(27));
			WriteBits(kytdkl.bpqynq(4), value >> kytdkl.bpqynq(66) & (uint)kytdkl.bpqynq(27));
			WriteBits(kytdkl.bpqynq(4), value >> kytdkl.bpqynq(4) & (uint)kytdkl.bpqynq(27));
			WriteBits(kytdkl.bpqynq(4), value & (uint)kytdkl.bpqynq(27));
		}

		public void WritePadding()
		{
			WriteBits(kytdkl.bpqynq(3), (uint)kytdkl.bpqynq(3));
		}

		public void Flush()
		{
			WritePadding();
			// The last byte is written only when the padded bit count is above this threshold.
			if (BitCount > kytdkl.bpqynq(3))
			{
				byte last = (byte)((int)(bitBuffer >> kytdkl.bpqynq(129)) & kytdkl.bpqynq(27));
				stream.WriteByte(last);
				bytesWritten += kytdkl.bpqynq(2);
			}
		}
	}
}
