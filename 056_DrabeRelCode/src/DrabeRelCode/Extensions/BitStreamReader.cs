/*
 * Reads big-endian integers, single bits, length-prefixed strings and byte arrays, and packed
 * dates from a stream, taking bits most significant first so values need not start on a byte
 * boundary. Each read first calls FillBits to pull just enough whole bytes into _buffer, then
 * TakeBits builds the value from them. When no partial byte is pending, the integer readers skip
 * TakeBits and combine the buffered bytes directly. _bitPos and _buffer[0] carry a partly used
 * byte between calls, so bit reads and byte reads can be mixed in sequence.
 */
using System;
using System.Text;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class BitStreamReader : IDisposable
	{
		private Stream _input;
		private Encoding _encoding;
		private bool _leaveOpen;
		/// <summary>
		/// While _bitPos is nonzero, _buffer[0] holds the partly consumed byte and FillBits appends
		/// new bytes from index 1; otherwise it fills from index 0. Sixteen bytes cover a 64-bit
		/// read plus the pending byte.
		/// </summary>
		private byte[] _buffer;
		/// <summary>
		/// Number of high bits of _buffer[0] already consumed, from 0 to 7; 0 means the reader is
		/// byte-aligned.
		/// </summary>
		private int _bitPos;

		private const int ReadChunkSize = 81920;

		public Stream BaseStream
		{
			get { return _input; }
		}

		public BitStreamReader(Stream input)
			: this(input, encoding: Encoding.UTF8, leaveOpen: false)
		{ }

		public BitStreamReader(Stream input, Encoding encoding, bool leaveOpen)
		{
			if (input == null)
			{
				throw new ArgumentNullException(nameof(input));
			}

			if (encoding == null)
			{
				throw new ArgumentNullException(nameof(encoding));
			}

			_input = input;
			_leaveOpen = leaveOpen;
			_encoding = encoding;
			_buffer = new byte[16];
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				Stream input = _input;
				if (input != null)
				{
					// The stream is closed only when the caller did not ask for it to be left
					// open.
					if (!_leaveOpen)
					{
						input.Close();
					}
				}
			}

			_input = null;
			_encoding = null;
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		internal static void ThrowEOF()
		{
			throw new EndOfStreamException("Unable to read beyond the end of the stream");
		}

		/// <summary>
		/// Drops the unread bits of the pending byte, so the next read starts at the next byte of
		/// the stream.
		/// </summary>
		internal void ClearPeekBit()
		{
			_bitPos = 0;
		}

		public bool ReadBoolean()
		{
			FillBits(1);
			return TakeBits(1) > 0;
		}

		public long ReadBits(int bitCount)
		{
			if (bitCount <= 0 || bitCount > 64)
			{
				throw new ArgumentOutOfRangeException("bitCount");
			}

			FillBits(bitCount);
			return TakeBits(bitCount);
		}

		public byte ReadByte()
		{
			FillBits(8);

			if (_bitPos != 0)
			{
				return (byte)TakeBits(8);
			}
			else
			{
				return _buffer[0];
			}
		}

		public byte[] ReadBytes(int byteCount)
		{
			if (byteCount < 0)
			{
				throw new ArgumentOutOfRangeException("byteCount");
			}

			if (byteCount == 0)
			{
				return new byte[0];
			}

			// Requests up to ReadChunkSize go into one array; larger ones are gathered chunk by
			// chunk, so no array of the full requested size is allocated before the data has been
			// read.
			if (byteCount <= ReadChunkSize)
			{
				byte[] buffer = new byte[byteCount];
				ReadChunk(buffer, byteCount);
				return buffer;
			}

			using (MemoryStream collected = new MemoryStream())
			{
				byte[] chunk = new byte[ReadChunkSize];
				int remaining = byteCount;
				while (remaining > 0)
				{
					int count = Math.Min(remaining, chunk.Length);
					ReadChunk(chunk, count);
					collected.Write(chunk, 0, count);
					remaining -= count;
				}

				return collected.ToArray();
			}
		}

		private void ReadChunk(byte[] target, int count)
		{
			// Aligned reads go straight to the stream; otherwise each output byte spans two stream
			// bytes and is rebuilt through FillBits and TakeBits.
			if (_bitPos == 0)
			{
				if (ReadFromInput(target, 0, count) != count)
				{
					ThrowEOF();
				}
			}
			else
			{
				for (int i = 0; i < count; i++)
				{
					FillBits(8);
					target[i] = (byte)TakeBits(8);
				}
			}
		}

		public int ReadInt32()
		{
			FillBits(32);

			if (_bitPos == 0)
			{
				// When aligned, FillBits placed the four bytes at _buffer[0..3]; they are combined
				// big-endian and _bitPos stays 0.
				return _buffer[3]
					| (_buffer[2] << 8)
					| (_buffer[1] << 16)
					| (_buffer[0] << 24);
			}
			else
			{
				return (int)TakeBits(32);
			}
		}

		public long ReadInt64()
		{
			FillBits(64);

			if (_bitPos == 0)
			{
				uint low = (uint)(_buffer[7]
					| (_buffer[6] << 8)
					| (_buffer[5] << 16)
					| (_buffer[4] << 24));
				return ((long)(_buffer[3]
					| (_buffer[2] << 8)
					| (_buffer[1] << 16)
					| (_buffer[0] << 24)) << 32) | low;
			}
			else
			{
				return TakeBits(64);
			}
		}

		public ushort ReadUInt16()
		{
			FillBits(16);

			if (_bitPos == 0)
			{
				return (ushort)(_buffer[1]
					| (_buffer[0] << 8));
			}
			else
			{
				return (ushort)TakeBits(16);
			}
		}

		public string ReadString()
		{
			int bytesToRead = (int)ReadUInt32();

			if (bytesToRead == 0)
			{
				return string.Empty;
			}

			byte[] bytes = ReadBytes(bytesToRead);
			return _encoding.GetString(bytes, 0, bytes.Length);
		}

		public DateTime ReadDate()
		{
			ushort packedDate = ReadUInt16();
			int day = packedDate & 0x1F;
			int month = (packedDate >> 5) & 0xF;
			// The top 7 bits hold the year minus 1980, bits 5 to 8 the month and the low 5 bits
			// the day; for example 0x2A21 gives 1 January 2001. A zero month or day makes the
			// DateTime constructor throw.
			return new DateTime((packedDate >> 9) + 1980, month, day);
		}

		public DateTime ReadDateWithYear()
		{
			uint year = ReadUInt32();
			ushort packedDate = ReadUInt16();
			int day = packedDate & 0x1F;
			int month = (packedDate >> 5) & 0xF;
			return new DateTime((int)year, month, day);
		}

		/// <summary>
		/// Variable length: a top bit of 0 gives a 7-bit value in one byte, a 10 prefix a 14-bit
		/// value in two bytes, and 11 a 30-bit value in four bytes. For example, 0x81 0x02 gives
		/// 258.
		/// </summary>
		public uint ReadUInt32()
		{
			byte b = ReadByte();
			if ((b & 0x80) == 0)
			{
				return b;
			}

			if ((b & 0x40) == 0)
			{
				return (uint)(((b & 0x3F) << 8) | ReadByte());
			}

			return (((uint)b & 0x3Fu) << 24)
				| ((uint)ReadByte() << 16)
				| ((uint)ReadByte() << 8)
				| (uint)ReadByte();
		}

		public byte[] ReadVBytes()
		{
			int bytesToRead = (int)ReadUInt32();
			if (bytesToRead <= 0)
			{
				return new byte[0];
			}

			// Payloads longer than 255 bytes are read byte-aligned, discarding any unread bits of
			// the pending byte.
			if (bytesToRead > 0xFF)
			{
				ClearPeekBit();
			}

			return ReadBytes(bytesToRead);
		}

		/// <summary>
		/// Loops because Stream.Read may return fewer bytes than requested; the total falls short
		/// only when the stream ends.
		/// </summary>
		private int ReadFromInput(byte[] target, int offset, int count)
		{
			int total = 0;
			while (total < count)
			{
				int read = _input.Read(target, offset + total, count - total);
				if (read <= 0)
				{
					break;
				}
				total += read;
			}
			return total;
		}

		private void FillBits(int desiredBits)
		{
			bool hasPartialByte = _bitPos != 0;
			int available = hasPartialByte ? 8 - _bitPos : 0;
			if (desiredBits <= available)
			{
				return;
			}

			int missingBits = desiredBits - available;
			// Rounds up to whole bytes: with _bitPos 3, five bits remain, so a 32-bit request
			// needs 27 more bits and reads 4 bytes.
			int byteCount = missingBits / 8 + (missingBits % 8 != 0 ? 1 : 0);
			if (ReadFromInput(_buffer, hasPartialByte ? 1 : 0, byteCount) != byteCount)
			{
				ThrowEOF();
			}
		}

		private long TakeBits(int bitCount)
		{
			// Takes the rest of _buffer[0], then whole bytes from index 1, then the high bits of
			// one more byte, which is copied to _buffer[0] as the new pending byte. With _bitPos 3
			// and 8 bits requested, the low 5 bits of _buffer[0] are joined with the top 3 bits of
			// _buffer[1], leaving _bitPos at 3.
			int available = 8 - _bitPos;
			if (bitCount < available)
			{
				long bits = ExtractBits(0, _bitPos, bitCount);
				_bitPos += bitCount;
				return bits;
			}

			long result = ExtractBits(0, _bitPos, available);
			int remaining = bitCount - available;
			_bitPos = 0;
			if (remaining == 0)
			{
				return result;
			}

			int wholeBytes = remaining / 8;
			int i = 0;
			for (; i < wholeBytes; i++)
			{
				result = (result << 8) | _buffer[i + 1];
			}

			_bitPos = remaining % 8;
			if (_bitPos <= 0)
			{
				return result;
			}

			result <<= _bitPos;
			result |= (byte)ExtractBits(++i, 0, _bitPos);
			_buffer[0] = _buffer[i];
			return result;
		}

		private int ExtractBits(int index, int consumedBits, int bitCount)
		{
			// Returns bitCount bits of _buffer[index] that follow its first consumedBits high
			// bits; consumedBits 3 with bitCount 5 gives the low five bits.
			int shift = 8 - bitCount;
			return (_buffer[index] >> (shift - consumedBits)) & (0xFF >> shift);
		}
	}
}
