/*
 * Wraps a Stream and writes raw bytes and fixed-width integers to it one byte at a time through
 * Stream.WriteByte, so nothing is buffered here. Each integer writer emits the most-shifted byte
 * first and the unshifted low byte last. Close decides whether the wrapped stream is also
 * disposed, and it always clears the field.
 */
using System.IO;

namespace DrabeRelCode.Extensions {
	internal class BigEndianStreamWriter {
		private Stream stream;

		public BigEndianStreamWriter(Stream stream) {
			this.stream = stream;
		}

		internal Stream BaseStream => stream;

		public void Close() {
			Close(NumberTable.GetInt32(2) != 0);
		}

		public void Close(bool disposeStream) {
			// Both operands of & are evaluated, but a null stream still makes the result false.
			// After any Close the field is null, so a second Close skips disposal, and every later
			// Write or Position call throws NullReferenceException.
			bool closeStream = stream != null & disposeStream;
			if (closeStream) {
				stream.Close();
				stream.Dispose();
			}
			stream = null;
		}

		public void Write(byte[] buffer) {
			stream.Write(buffer, NumberTable.GetInt32(3), buffer.Length);
		}

		public void Write(byte[] buffer, int offset, int count) {
			stream.Write(buffer, offset, count);
		}

		public void WriteByte(byte value) {
			stream.WriteByte(value);
		}

		public void WriteLowByte(int value) {
			stream.WriteByte((byte)value);
		}

		/// <summary>
		/// Four bytes are written, each being the value shifted right by an amount read from
		/// NumberTable and then cut to its low eight bits by the byte cast. The last byte is the
		/// value itself with no shift.
		/// </summary>
		public void WriteInt32(int value) {
			stream.WriteByte((byte)(value >> NumberTable.GetInt32(105)));
			stream.WriteByte((byte)(value >> NumberTable.GetInt32(78)));
			stream.WriteByte((byte)(value >> NumberTable.GetInt32(4)));
			stream.WriteByte((byte)value);
		}

		/// <summary>
		/// Two bytes are written: the value shifted by a table amount, then the low byte.
		/// </summary>
		public void WriteInt16(short value) {
			stream.WriteByte((byte)(value >> NumberTable.GetInt32(4)));
			stream.WriteByte((byte)value);
		}

		public void WriteShort(int value) {
			WriteInt16((short)value);
		}

		public void WriteUInt32(uint value) {
			stream.WriteByte((byte)(value >> NumberTable.GetInt32(105)));
			stream.WriteByte((byte)(value >> NumberTable.GetInt32(78)));
			stream.WriteByte((byte)(value >> NumberTable.GetInt32(4)));
			stream.WriteByte((byte)value);
		}

		public void WriteUInt16(ushort value) {
			stream.WriteByte((byte)(value >> NumberTable.GetInt32(4)));
			stream.WriteByte((byte)value);
		}

		public void WriteUShort(int value) {
			WriteUInt16((ushort)value);
		}

		public int Position {
			get {
				// The stream's long position is narrowed to int here, while the setter widens an
				// int back to long.
				return (int)stream.Position;
			}
			set {
				stream.Position = value;
			}
		}
	}
}
