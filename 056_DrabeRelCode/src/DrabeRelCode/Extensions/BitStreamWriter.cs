/*
 * Serializes values into a stream as a bit-packed, big-endian sequence, so single bits, integers
 * of any width, bytes, strings and dates can be interleaved. _buffer[0] holds the partial byte
 * being filled, and _bitCount counts the high-order bits already used in it. The rest of _buffer
 * is scratch space for multi-byte writes. Each typed writer writes bytes directly when _bitCount
 * is zero; otherwise it goes through WriteBitsCore so its bits follow on from the pending ones.
 * Strings and byte arrays are prefixed with a length written by WriteCompactUInt32.
 */
using System;
using System.IO;
using System.Text;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class BitStreamWriter : IDisposable
	{
		private Stream _stream;

		private Encoding _encoding;

		private bool _leaveOpen;

		private byte[] _buffer;

		/// <summary>
		/// Counts the bits (0 to 7) already placed in _buffer[0], filled from the most significant
		/// bit down; zero means the output is byte-aligned.
		/// </summary>
		private int _bitCount;

		public BitStreamWriter(Stream stream)
			: this(stream, Encoding.UTF8, false)
		{
		}

		public BitStreamWriter(Stream stream, Encoding encoding, bool leaveOpen)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 59342), wbbqdx.ivdtqr(1541)));
			}
			if (encoding == null)
			{
				throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 58928), wbbqdx.ivdtqr(1542)));
			}
			_stream = stream;
			_leaveOpen = leaveOpen;
			_encoding = encoding;
			_buffer = new byte[wbbqdx.ivdtqr(15)];
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Flush runs before the stream is released, and the stream is closed only when
				// leaveOpen was false.
				Flush();
				Stream stream = _stream;
				if (stream != null)
				{
					_stream = null;
					if (!_leaveOpen)
					{
						stream.Close();
					}
				}
			}
			_stream = null;
			_encoding = null;
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(disposing: true);
		}

		public void WriteBit(bool value)
		{
			WriteBitsCore(value ? 1 : 0, 1);
		}

		public void WriteBits(long value, int bitCount)
		{
			if (bitCount < 1 || bitCount > 64)
			{
				throw new ArgumentOutOfRangeException(wbblpp.rdcboz(wbbqea.ivdtrb("", 63352), wbbqdx.ivdtqr(1543)));
			}
			WriteBitsCore(value, bitCount);
		}

		public void WriteByte(byte value)
		{
			if (_bitCount != 0)
			{
				WriteBitsCore(value, 8);
			}
			else
			{
				_stream.WriteByte(value);
			}
		}

		public void WriteBytes(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 57777), wbbqdx.ivdtqr(1544)));
			}
			if (_bitCount == 0)
			{
				_stream.Write(data, 0, data.Length);
				return;
			}
			for (int i = 0; i < data.Length; i++)
			{
				WriteBitsCore(data[i], 8);
			}
		}

		public void WriteInt16(short value)
		{
			if (_bitCount != 0)
			{
				WriteBitsCore(value, 16);
				return;
			}
			// Bytes are staged from index 1 upward, which leaves the pending-bit byte at
			// _buffer[0] untouched; the most significant byte is written first.
			_buffer[2] = (byte)value;
			_buffer[1] = (byte)(value >> 8);
			_stream.Write(_buffer, 1, 2);
		}

		public void WriteInt32(int value)
		{
			if (_bitCount != 0)
			{
				WriteBitsCore(value, 32);
				return;
			}
			// For example, 0x01020304 goes out as 01 02 03 04.
			_buffer[4] = (byte)value;
			_buffer[3] = (byte)(value >> 8);
			_buffer[2] = (byte)(value >> 16);
			_buffer[1] = (byte)(value >> 24);
			_stream.Write(_buffer, 1, 4);
		}

		public void WriteInt64(long value)
		{
			if (_bitCount != 0)
			{
				WriteBitsCore(value, 64);
				return;
			}
			_buffer[8] = (byte)value;
			_buffer[7] = (byte)(value >> 8);
			_buffer[6] = (byte)(value >> 16);
			_buffer[5] = (byte)(value >> 24);
			_buffer[4] = (byte)(value >> 32);
			_buffer[3] = (byte)(value >> 40);
			_buffer[2] = (byte)(value >> 48);
			_buffer[1] = (byte)(value >> 56);
			_stream.Write(_buffer, 1, 8);
		}

		public void WriteString(string value)
		{
			// A null string is written the same way as an empty one: a zero length prefix and no
			// bytes.
			byte[] bytes = ((value != null) ? _encoding.GetBytes(value) : new byte[0]);
			WriteCompactUInt32((uint)bytes.Length);
			byte b = default(byte);
			for (int i = 0; i < bytes.Length; i++)
			{
				b = bytes[i];
				WriteByte(b);
			}
		}

		public void WriteCompactUInt32(uint value)
		{
			// Uses three widths: below the first threshold, one byte; below the second, two bytes
			// with the high part OR'd into a marker; otherwise, four big-endian bytes with a
			// marker OR'd into the top byte.
			if (value < (uint)wbbqdx.ivdtqr(55))
			{
				WriteByte((byte)value);
				return;
			}
			if (value < (uint)wbbqdx.ivdtqr(48))
			{
				WriteByte((byte)(wbbqdx.ivdtqr(55) | (int)(value >> 8)));
				WriteByte((byte)((int)value & 0xFF));
				return;
			}
			WriteByte((byte)((int)(value >> 24) | wbbqdx.ivdtqr(195)));
			WriteByte((byte)((int)(value >> 16) & 0xFF));
			WriteByte((byte)((int)(value >> 8) & 0xFF));
			WriteByte((byte)((int)value & 0xFF));
		}

		public void WriteByteArray(byte[] data)
		{
			bool isEmpty = wbblfn.glwcnh(data);
			int length = isEmpty ? 0 : data.Length;
			WriteCompactUInt32((uint)length);
			if (length > 0)
			{
				if (length > 0xFF)
				{
					// Arrays longer than 255 bytes call Flush before their bytes are written.
					Flush();
				}
				WriteBytes(data);
			}
		}

		public void WritePackedDate(DateTime date)
		{
			// The year is stored as an offset, clamped to a fixed range, so it fits in the bits
			// from 9 upward.
			int year = date.Year - wbbqdx.ivdtqr(1088);
			if (year < 0)
			{
				year = 0;
			}
			else if (year > wbbqdx.ivdtqr(279))
			{
				year = wbbqdx.ivdtqr(279);
			}
			// The day takes bits 0 to 4 and the month bits 5 to 8; for example, 15 March with
			// offset 2 packs as 15 | 3<<5 | 2<<9 = 1135.
			int packed = date.Day;
			packed |= date.Month << 5;
			packed |= year << 9;
			WriteInt16((short)packed);
		}

		public void WriteDate(DateTime date)
		{
			WriteCompactUInt32((uint)date.Year);
			// For example, 31 December packs as 31 | 12<<5 = 415, written after the full year.
			int packed = date.Day;
			packed |= date.Month << 5;
			WriteInt16((short)packed);
		}

		private void WriteBitsCore(long value, int bitCount)
		{
			// If the value fits within the free bits, it is shifted to sit just below the used
			// ones: with 3 bits used, writing the 2 bits 10 gives freeBits 5, puts them at
			// positions 4 and 3, and leaves _bitCount at 5.
			int freeBits = 8 - _bitCount;
			if (bitCount < freeBits)
			{
				int mask = 0xFF >> (8 - bitCount);
				_buffer[0] |= (byte)((value & mask) << (freeBits - bitCount));
				_bitCount += bitCount;
				return;
			}
			// Otherwise the top bits complete the pending byte, whole bytes are staged at indices
			// 1 through fullBytes, and all of them are written in one call.
			int remaining = bitCount - freeBits;
			_buffer[0] |= (byte)((value >> remaining) & (0xFF >> _bitCount));
			_bitCount = 0;
			if (remaining == 0)
			{
				_stream.WriteByte(_buffer[0]);
				_buffer[0] = 0;
				return;
			}
			int fullBytes = remaining / 8;
			int index;
			for (index = 1; index <= fullBytes; index++)
			{
				remaining -= 8;
				_buffer[index] = (byte)(value >> remaining);
			}
			_stream.Write(_buffer, 0, index);
			// Leftover low bits move to the top of a fresh _buffer[0]; for example, a 10-bit write
			// onto 3 used bits sends one byte and leaves 5 bits pending.
			_bitCount = remaining % 8;
			if (_bitCount > 0)
			{
				value <<= 8 - _bitCount;
				_buffer[0] = (byte)value;
			}
			else
			{
				_buffer[0] = 0;
			}
		}
	}
}
