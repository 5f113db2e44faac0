/*
 * Writes values to a stream at bit granularity, keeping a partially filled byte in _buffer and the
 * number of bits already used in it in _bitOffset. Each typed writer checks _bitOffset: while a
 * byte is partly filled, the value goes through WriteBitsCore so it continues from the current bit
 * position; otherwise the bytes go straight to the stream. Flush pushes out a pending partial
 * byte, and Dispose calls it before it may close the stream.
 */
using System;
using System.IO;
using System.Text;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class BitWriter : IDisposable
	{
		private Stream _stream;

		private Encoding _encoding;

		private bool _leaveOpen;

		/// <summary>
		/// Holds the pending partial byte and also serves as scratch space for multi-byte writes,
		/// so it must be large enough for the widest value WriteBitsCore emits at once.
		/// </summary>
		private byte[] _buffer;

		/// <summary>
		/// Counts the bits already placed in the pending byte, so any nonzero value means the
		/// stream is not byte-aligned.
		/// </summary>
		private int _bitOffset;

		/// <summary>Initializes a new instance of the <see cref="BitWriter" /> class.</summary>
		/// <param name="stream">The stream.</param>
		public BitWriter(Stream stream)
			: this(stream, Encoding.UTF8, shyhmb.dpdmfl(3) != 0)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="BitWriter" /> class.</summary>
		/// <param name="output">The output.</param>
		/// <param name="encoding">The encoding.</param>
		/// <param name="leaveOpen">if set to <c>true</c> [leave open].</param>
		/// <exception cref="T:System.ArgumentNullException">
		/// output
		/// or
		/// encoding
		/// </exception>
		public BitWriter(Stream output, Encoding encoding, bool leaveOpen)
		{
			if (output == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62358), shyhmb.dpdmfl(1541)));
			}
			if (encoding == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63096), shyhmb.dpdmfl(1542)));
			}
			_stream = output;
			_leaveOpen = leaveOpen;
			_encoding = encoding;
			_buffer = new byte[shyhmb.dpdmfl(15)];
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Flushing first keeps a trailing partial byte from being lost when the writer is
				// closed.
				Flush();
				Stream stream = _stream;
				// The stream is closed only when this writer does not leave it open, and the field
				// is cleared afterwards either way.
				if (stream != null && !_leaveOpen)
				{
					stream.Close();
				}
			}
			_stream = null;
			_encoding = null;
		}

		/// <summary>Закрыть поток, освободив все занятые им ресурсы</summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(shyhmb.dpdmfl(2) != 0);
		}

		/// <summary>Очистить все буферы для текущего средства записи, вытолкнув все данные в базовый поток.</summary>
		public void Flush()
		{
			// A pending byte is written with its unused low bits left as they were set, and the
			// buffer slot is then reset so later bits are not ORed onto old ones.
			if (_bitOffset != 0)
			{
				_stream.WriteByte(_buffer[shyhmb.dpdmfl(3)]);
				_bitOffset = shyhmb.dpdmfl(3);
				_buffer[shyhmb.dpdmfl(3)] = (byte)shyhmb.dpdmfl(3);
			}
		}

		public void WriteBit(bool value)
		{
			WriteBitsCore((!value) ? shyhmb.dpdmfl(3) : shyhmb.dpdmfl(2), shyhmb.dpdmfl(2));
		}

		public void WriteBits(long value, int count)
		{
			// The upper bound keeps the value within the bits a long can supply and within the
			// space _buffer has for the bytes WriteBitsCore assembles.
			if (count <= shyhmb.dpdmfl(3) || count > shyhmb.dpdmfl(50))
			{
				throw new ArgumentOutOfRangeException(shycxr.jhdhry(shyhme.dpdmfv("", 59761), shyhmb.dpdmfl(1543)));
			}
			WriteBitsCore(value, count);
		}

		public void WriteByte(byte value)
		{
			// Writing directly while unaligned would put the byte in the wrong bit position, so a
			// partial byte forces the bit path.
			if (_bitOffset != 0)
			{
				WriteBitsCore(value, shyhmb.dpdmfl(4));
			}
			else
			{
				_stream.WriteByte(value);
			}
		}

		public void WriteBytes(byte[] bytes)
		{
			if (bytes == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63332), shyhmb.dpdmfl(1544)));
			}
			if (_bitOffset != 0)
			{
				int num = shyhmb.dpdmfl(3);
				while (num < bytes.Length)
				{
					WriteBitsCore(bytes[num], shyhmb.dpdmfl(4));
					num += shyhmb.dpdmfl(2);
				}
			}
			else
			{
				// When aligned, the whole array is written in one call instead of being split bit
				// by bit.
				_stream.Write(bytes, shyhmb.dpdmfl(3), bytes.Length);
			}
		}

		public void WriteInt16(short value)
		{
			if (_bitOffset != 0)
			{
				WriteBitsCore(value, shyhmb.dpdmfl(74));
				return;
			}
			// The aligned path fills scratch slots of _buffer with shifted bytes of the value and
			// writes them as one block.
			_buffer[shyhmb.dpdmfl(9)] = (byte)value;
			_buffer[shyhmb.dpdmfl(2)] = (byte)(value >> shyhmb.dpdmfl(4));
			_stream.Write(_buffer, shyhmb.dpdmfl(2), shyhmb.dpdmfl(9));
		}

		public void WriteInt32(int value)
		{
			if (_bitOffset != 0)
			{
				WriteBitsCore(value, shyhmb.dpdmfl(75));
				return;
			}
			_buffer[shyhmb.dpdmfl(10)] = (byte)value;
			_buffer[shyhmb.dpdmfl(20)] = (byte)(value >> shyhmb.dpdmfl(4));
			_buffer[shyhmb.dpdmfl(9)] = (byte)(value >> shyhmb.dpdmfl(74));
			_buffer[shyhmb.dpdmfl(2)] = (byte)(value >> shyhmb.dpdmfl(105));
			_stream.Write(_buffer, shyhmb.dpdmfl(2), shyhmb.dpdmfl(10));
		}

		public void WriteInt64(long value)
		{
			if (_bitOffset != 0)
			{
				WriteBitsCore(value, shyhmb.dpdmfl(50));
				return;
			}
			_buffer[shyhmb.dpdmfl(4)] = (byte)value;
			_buffer[shyhmb.dpdmfl(48)] = (byte)(value >> shyhmb.dpdmfl(4));
			_buffer[shyhmb.dpdmfl(73)] = (byte)(value >> shyhmb.dpdmfl(74));
			_buffer[shyhmb.dpdmfl(29)] = (byte)(value >> shyhmb.dpdmfl(105));
			_buffer[shyhmb.dpdmfl(10)] = (byte)(value >> shyhmb.dpdmfl(75));
			_buffer[shyhmb.dpdmfl(20)] = (byte)(value >> shyhmb.dpdmfl(31));
			_buffer[shyhmb.dpdmfl(9)] = (byte)(value >> shyhmb.dpdmfl(34));
			_buffer[shyhmb.dpdmfl(2)] = (byte)(value >> shyhmb.dpdmfl(159));
			_stream.Write(_buffer, shyhmb.dpdmfl(2), shyhmb.dpdmfl(4));
		}

		public void WriteString(string value)
		{
			// The byte count is written before the bytes, so a reader can tell where the string
			// ends.
			byte[] array = (value == null) ? new byte[shyhmb.dpdmfl(3)] : _encoding.GetBytes(value);
			dwuueo((uint)array.Length);
			for (int num = shyhmb.dpdmfl(3); num < array.Length; num += shyhmb.dpdmfl(2))
			{
				// Each byte goes through WriteByte, so the string stays correct whether or not the
				// stream is aligned.
				WriteByte(array[num]);
			}
		}

		public void WriteByteArray(byte[] data)
		{
			// The flag from this helper selects the length to record, and a recorded length that
			// fails the check below stops the method after the length has been written.
			bool flag = shycmx.kmynps(data);
			int num = flag ? shyhmb.dpdmfl(3) : data.Length;
			dwuueo((uint)num);
			if (num <= shyhmb.dpdmfl(3))
			{
				return;
			}
			// Larger payloads flush first, which writes out any pending partial byte before
			// WriteBytes is called.
			if (num > shyhmb.dpdmfl(27))
			{
				Flush();
			}
			WriteBytes(data);
		}

		/// <summary>
		/// Пишет значение DateTime
		/// </summary>
		/// <param name="dateTime">Используемый дата.</param>
		public void WriteCompactDate(DateTime dateTime)
		{
			// The year is stored as an offset and clamped at both ends, so out-of-range years are
			// saturated rather than spilling into the day and month bits.
			int years = dateTime.Year - shyhmb.dpdmfl(1088);
			if (years < shyhmb.dpdmfl(3))
			{
				years = shyhmb.dpdmfl(3);
			}
			else if (years > shyhmb.dpdmfl(279))
			{
				years = shyhmb.dpdmfl(279);
			}
			// Day, year offset and month are placed in separate bit ranges by different shifts and
			// combined into one short.
			int packed = dateTime.Day;
			packed |= years << shyhmb.dpdmfl(72);
			packed |= dateTime.Month << shyhmb.dpdmfl(29);
			WriteInt16((short)packed);
		}

		/// <summary>
		/// Пишет значение даты.
		/// </summary>
		/// <param name="date">Дата</param>
		public void WriteDate(DateTime date)
		{
			dwuueo((uint)date.Year);
			// The month is shifted above the day and both are packed into one short, while the
			// year is written separately through dwuueo.
			int num = date.Month << shyhmb.dpdmfl(29) | date.Day;
			WriteInt16((short)num);
		}

		private void WriteBitsCore(long value, int count)
		{
			// Free is the number of bits still open in the pending byte.
			int free = shyhmb.dpdmfl(4) - _bitOffset;
			// If the value fits in the open bits, its low bits are masked and shifted into the
			// highest free positions, and nothing is written yet.
			if (count < free)
			{
				int mask = shyhmb.dpdmfl(27) >> (shyhmb.dpdmfl(4) - count & shyhmb.dpdmfl(100));
				_buffer[shyhmb.dpdmfl(3)] |= (byte)((value & mask) << (free - count & shyhmb.dpdmfl(162)));
				_bitOffset += count;
				return;
			}
			int remaining = count - free;
			// Otherwise the highest bits of the value complete the pending byte, and remaining
			// counts the bits still to place.
			_buffer[shyhmb.dpdmfl(3)] |= (byte)(value >> (remaining & shyhmb.dpdmfl(162)) & shyhmb.dpdmfl(27) >> (_bitOffset & shyhmb.dpdmfl(100)));
			_bitOffset = shyhmb.dpdmfl(3);
			if (remaining == 0)
			{
				_stream.WriteByte(_buffer[shyhmb.dpdmfl(3)]);
				_buffer[shyhmb.dpdmfl(3)] = (byte)shyhmb.dpdmfl(3);
				return;
			}
			// Whole bytes are taken from the high end of what remains and stored after the
			// completed byte, so that byte and the following ones go out in one Write.
			int fullBytes = remaining / shyhmb.dpdmfl(4);
			int index = shyhmb.dpdmfl(2);
			while (index <= fullBytes)
			{
				remaining -= shyhmb.dpdmfl(4);
				_buffer[index] = (byte)(value >> (remaining & shyhmb.dpdmfl(162)));
				index += shyhmb.dpdmfl(2);
			}
			_stream.Write(_buffer, shyhmb.dpdmfl(3), index);
			// Leftover low bits are shifted to the top of a fresh pending byte, which keeps the
			// bits in order from most significant to least significant.
			_bitOffset = remaining % shyhmb.dpdmfl(4);
			_buffer[shyhmb.dpdmfl(3)] = (byte)shyhmb.dpdmfl(3);
			if (_bitOffset > shyhmb.dpdmfl(3))
			{
				value <<= shyhmb.dpdmfl(4) - _bitOffset & shyhmb.dpdmfl(162);
				_buffer[shyhmb.dpdmfl(3)] = (byte)value;
			}
		}
	}
}
