/*
 * Packs values of arbitrary bit width into a uint buffer and writes whole bytes to a stream.
 * WriteBits writes out completed bytes before appending each new value, and Flush writes any
 * partial byte that remains.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class BitWriter
	{
		private uint bitBuffer;
		private int bitCount;
		private Stream stream;
		private int bytesWritten;
		
		public BitWriter(Stream output)
		{
			stream = output;
		}
		
		public byte PendingByte
		{
			get
			{
				return (byte)((bitBuffer >> (upnrho.qvqupb(75) - bitCount & upnrho.qvqupb(99))) & upnrho.qvqupb(27));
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
		
		public void Reset()
		{
			bitBuffer = (uint)upnrho.qvqupb(3);
			bitCount = upnrho.qvqupb(3);
			bytesWritten = upnrho.qvqupb(3);
			stream.Seek(upnrho.qvqupb(3), (SeekOrigin)upnrho.qvqupb(3));
			stream.SetLength(upnrho.qvqupb(3));
		}
		
		public void WriteBits(int count, uint value)
		{
			// Bytes are written out at the start of the next call rather than right away, so the
			// buffer must hold the pending bits plus count.
			int pending = bitCount;
			uint buffer = bitBuffer;
			while (pending >= upnrho.qvqupb(4))
			{
				stream.WriteByte((byte)((buffer >> upnrho.qvqupb(104)) & upnrho.qvqupb(27)));
				bytesWritten += upnrho.qvqupb(2);
				buffer = buffer << upnrho.qvqupb(4);
				pending -= upnrho.qvqupb(4);
			}
			// The shift places the new value directly after the bits already pending, which keeps
			// them in write order.
			bitBuffer = buffer | value << (upnrho.qvqupb(75) - pending - count & upnrho.qvqupb(99));
			bitCount = pending + count;
		}
		
		public void WriteByte(byte value)
		{
			WriteBits(upnrho.qvqupb(4), value);
		}
		
		public void FlushBytes()
		{
			WriteBits(upnrho.qvqupb(3), (uint)upnrho.qvqupb(3));
		}
		
		public void Flush()
		{
			byte last = default;
			FlushBytes();
			// Leftover bits that do not fill a byte go out as one final byte.
			if (BitCount > upnrho.qvqupb(3))
			{
				last = (byte)((bitBuffer >> upnrho.qvqupb(104)) & upnrho.qvqupb(27));
				stream.WriteByte(last);
				bytesWritten += upnrho.qvqupb(2);
			}
		}
	}
}
