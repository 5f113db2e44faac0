/*
 * Packs values into a stream bit by bit, so that fields of any width can follow one another
 * without byte alignment. All of the bit packing happens in vstfvu: bitCount counts the bits
 * already held in one slot of the shared buffer, and each full byte is written out as soon as it
 * is complete. The public writers check whether any bits are pending. If none are, they write
 * bytes straight to the stream; otherwise they route the value through vstfvu. Strings, byte
 * arrays and one date form are preceded by a variable-length prefix written by vstfvq. Call vstfvh
 * or Dispose to emit a trailing partial byte.
 */
using System;
using System.IO;
using System.Text;

namespace DrabeRelCode.Extensions 
{ 
	internal sealed class kysybq : IDisposable
	{
		private Stream stream;

		private Encoding encoding;

		private bool leaveOpen;

		private byte[] buffer;

		private int bitCount;

		/// <summary>
		/// Uses UTF-8 for strings, and passes kytdkl.bpqynq(3) != 0 as the keep-open flag.
		/// </summary>
		public kysybq(Stream output)
		:this(output, Encoding.UTF8, kytdkl.bpqynq(3) != 0) { }
		public kysybq(Stream output, Encoding textEncoding, bool keepOpen)
		{
			if (output != null) { } else { throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 58594), kytdkl.bpqynq(1548))); }
			if (textEncoding != null) { } else { throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 61054), kytdkl.bpqynq(1549))); }
			stream = output;
			leaveOpen = keepOpen;
			encoding = textEncoding;
			// The buffer is allocated once and reused as scratch space by every writer, so no two
			// writes may overlap.
			buffer = new byte[kytdkl.bpqynq(15)];
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Flushes pending bits before the stream is released, so a partial byte written
				// last is not lost. The stream is closed only when leaveOpen is false.
				vstfvh();
				Stream target = stream;
				stream = null;
				if (target != null && !leaveOpen)
				{
					target.Close();
				}
			}
			stream = null;
			encoding = null;
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(kytdkl.bpqynq(2) != 0);
		}

		public void vstfvh()
		{
			// With no pending bits there is nothing to emit. Otherwise the partial byte is
			// written, even though its unused bits are still clear.
			if (bitCount == 0)
			{
				return;
			}
			stream.WriteByte(buffer[kytdkl.bpqynq(3)]);
			bitCount = kytdkl.bpqynq(3);
			buffer[kytdkl.bpqynq(3)] = (byte)kytdkl.bpqynq(3);
		}

		public void vstfvi(bool value)
		{
			// A bool takes a fixed width of kytdkl.bpqynq(2) bits, and true and false map to two
			// constant values.
			vstfvu(value ? kytdkl.bpqynq(2) : kytdkl.bpqynq(3), kytdkl.bpqynq(2));
		}

		public void vstfvj(long value, int bits)
		{
			// Rejects widths outside the range that kytdkl.bpqynq(3) and kytdkl.bpqynq(58) bound,
			// before any bits are stored.
			if (bits <= kytdkl.bpqynq(3) || bits > kytdkl.bpqynq(58))
			{
				throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("", 62158), kytdkl.bpqynq(1550)));
			}
			vstfvu(value, bits);
		}

		public void vstfvk(byte value)
		{
			// When no bits are pending, the byte goes straight to the stream and the bit path is
			// skipped.
			if (bitCount == 0)
			{
				stream.WriteByte(value);
				return;
			}
			vstfvu(value, kytdkl.bpqynq(4));
		}

		public void vstfvl(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("", 59912), kytdkl.bpqynq(1551)));
			}
			if (bitCount == 0)
			{
				stream.Write(data, kytdkl.bpqynq(3), data.Length);
				return;
			}
			// When bits are pending, each byte is shifted in one at a time, so every output byte
			// straddles two input bytes.
			for (int i = kytdkl.bpqynq(3); i < data.Length; i += kytdkl.bpqynq(2))
			{
				vstfvu(data[i], kytdkl.bpqynq(4));
			}
		}

		public void vstfvm(short value)
		{
			// When the output is unaligned, the value is written through vstfvu at a fixed width.
			// When it is aligned, each shifted byte of the value is placed in its own buffer slot
			// and all of them are sent in one Write.
			if (bitCount != 0)
			{
				vstfvu(value, kytdkl.bpqynq(66));
				return;
			}
			buffer[kytdkl.bpqynq(9)] = (byte)value;
			buffer[kytdkl.bpqynq(2)] = (byte)(value >> kytdkl.bpqynq(4));
			stream.Write(buffer, kytdkl.bpqynq(2), kytdkl.bpqynq(9));
		}

		public void vstfvn(int value)
		{
			if (bitCount != 0)
			{
				vstfvu(value, kytdkl.bpqynq(57));
				return;
			}
			buffer[kytdkl.bpqynq(10)] = (byte)value;
			buffer[kytdkl.bpqynq(20)] = (byte)(value >> kytdkl.bpqynq(4));
			buffer[kytdkl.bpqynq(9)] = (byte)(value >> kytdkl.bpqynq(66));
			buffer[kytdkl.bpqynq(2)] = (byte)(value >> kytdkl.bpqynq(129));
			stream.Write(buffer, kytdkl.bpqynq(2), kytdkl.bpqynq(10));
		}

		public void vstfvo(long value)
		{
			if (bitCount != 0)
			{
				vstfvu(value, kytdkl.bpqynq(58));
				return;
			}
			buffer[kytdkl.bpqynq(4)] = (byte)value;
			buffer[kytdkl.bpqynq(48)] = (byte)(value >> kytdkl.bpqynq(4));
			buffer[kytdkl.bpqynq(99)] = (byte)(value >> kytdkl.bpqynq(66));
			buffer[kytdkl.bpqynq(29)] = (byte)(value >> kytdkl.bpqynq(129));
			buffer[kytdkl.bpqynq(10)] = (byte)(value >> kytdkl.bpqynq(57));
			buffer[kytdkl.bpqynq(20)] = (byte)(value >> kytdkl.bpqynq(31));
			buffer[kytdkl.bpqynq(9)] = (byte)(value >> kytdkl.bpqynq(44));
			buffer[kytdkl.bpqynq(2)] = (byte)(value >> kytdkl.bpqynq(179));
			stream.Write(buffer, kytdkl.bpqynq(2), kytdkl.bpqynq(4));
		}

		public void vstfvp(string text)
		{
			// A null string is written like an empty one: a length prefix followed by no bytes.
			byte[] bytes = text == null ? new byte[kytdkl.bpqynq(3)] : encoding.GetBytes(text);
			vstfvq((uint)bytes.Length);
			for (int i = kytdkl.bpqynq(3); i < bytes.Length; i += kytdkl.bpqynq(2))
			{
				vstfvk(bytes[i]);
			}
		}

		public void vstfvq(uint value)
		{
			// Chooses among three prefix sizes by comparing value with two thresholds. The first
			// byte is ORed with a marker constant that identifies the tier, and each later byte is
			// masked with kytdkl.bpqynq(27).
			if (value < (uint)kytdkl.bpqynq(77))
			{
				vstfvk((byte)value);
				return;
			}
			if (value < (uint)kytdkl.bpqynq(82))
			{
				vstfvk((byte)(kytdkl.bpqynq(77) | (int)(value >> kytdkl.bpqynq(4))));
				vstfvk((byte)((int)value & kytdkl.bpqynq(27)));
				return;
			}
			vstfvk((byte)((int)(value >> kytdkl.bpqynq(129)) | kytdkl.bpqynq(208)));
			vstfvk((byte)((int)(value >> kytdkl.bpqynq(66)) & kytdkl.bpqynq(27)));
			vstfvk((byte)((int)(value >> kytdkl.bpqynq(4)) & kytdkl.bpqynq(27)));
			vstfvk((byte)((int)value & kytdkl.bpqynq(27)));
		}

		public void vstfvr(byte[] data)
		{
			// The length written is kytdkl.bpqynq(3) when kysyaj.ovssqp(data) is true. Otherwise
			// it is the array length.
			int length = kysyaj.ovssqp(data) ? kytdkl.bpqynq(3) : data.Length;
			vstfvq((uint)length);
			if (length <= kytdkl.bpqynq(3))
			{
				return;
			}
			// For longer arrays, vstfvh is called after the prefix so that pending bits are
			// emitted before the block.
			if (length > kytdkl.bpqynq(27))
			{
				vstfvh();
			}
			vstfvl(data);
		}

		public void vstfvs(DateTime value)
		{
			// The year is stored as an offset that is clamped into a fixed range, so dates outside
			// that range are written with the nearest allowed year. The day, month and offset are
			// packed into one short.
			int year = value.Year - kytdkl.bpqynq(1095);
			if (year < kytdkl.bpqynq(3))
			{
				year = kytdkl.bpqynq(3);
			}
			else if (year > kytdkl.bpqynq(73))
			{
				year = kytdkl.bpqynq(73);
			}
			int packed = value.Day;
			packed |= value.Month << kytdkl.bpqynq(29);
			packed |= year << kytdkl.bpqynq(98);
			vstfvm((short)packed);
		}

		public void vstfvt(DateTime value)
		{
			// The full year goes into a variable-length prefix, and only the day and month share
			// the packed short.
			vstfvq((uint)value.Year);
			int packed = value.Day;
			packed |= value.Month << kytdkl.bpqynq(29);
			vstfvm((short)packed);
		}

		private void vstfvu(long value, int bits)
		{
			// free is the number of bits still open in the pending slot. A value narrower than
			// free is masked to its width and shifted into place, and no byte is written.
			int free = kytdkl.bpqynq(4) - bitCount;
			if (bits < free)
			{
				int mask = kytdkl.bpqynq(27) >> (kytdkl.bpqynq(4) - bits & kytdkl.bpqynq(124));
				buffer[kytdkl.bpqynq(3)] |= (byte)((value & mask) << (free - bits & kytdkl.bpqynq(182)));
				bitCount += bits;
				return;
			}
			// The top part of the value fills the open bits. The bits that remain are cut into
			// whole bytes, stored in the slots after the pending one, and written together with it
			// in a single Write call.
			int remaining = bits - free;
			buffer[kytdkl.bpqynq(3)] |= (byte)((value >> (remaining & kytdkl.bpqynq(182))) & (kytdkl.bpqynq(27) >> (bitCount & kytdkl.bpqynq(124))));
			bitCount = kytdkl.bpqynq(3);
			if (remaining == 0)
			{
				stream.WriteByte(buffer[kytdkl.bpqynq(3)]);
				buffer[kytdkl.bpqynq(3)] = (byte)kytdkl.bpqynq(3);
				return;
			}
			int fullBytes = remaining / kytdkl.bpqynq(4);
			int index = kytdkl.bpqynq(2);
			while (index <= fullBytes)
			{
				remaining -= kytdkl.bpqynq(4);
				buffer[index] = (byte)(value >> (remaining & kytdkl.bpqynq(182)));
				index += kytdkl.bpqynq(2);
			}
			stream.Write(buffer, kytdkl.bpqynq(3), index);
			// Any leftover low bits are moved to the top of the pending slot, and bitCount records
			// how many of them there are.
			bitCount = remaining % kytdkl.bpqynq(4);
			if (bitCount > kytdkl.bpqynq(3))
			{
				value <<= kytdkl.bpqynq(4) - bitCount & kytdkl.bpqynq(182);
				buffer[kytdkl.bpqynq(3)] = (byte)value;
			}
			else
			{
				buffer[kytdkl.bpqynq(3)] = (byte)kytdkl.bpqynq(3);
			}
		}
	}

}
