using System;
using System.IO;
using System.Text;


namespace DrabeRelCode.Extensions
{
	/// <summary>
	///     Reads bit-packed values from a stream.
	/// </summary>
	internal sealed class BitStreamReader : IDisposable
	{
		private Stream baseStream;

		private Encoding encoding;

		private bool leaveOpen;

		private byte[] buffer;

		private int bitOffset;

		public Stream BaseStream
		{
			get
			{
				return baseStream;
			}
		}

		public BitStreamReader(Stream input)
			: this(input, Encoding.UTF8, wcrmye.sqfrgc(3) != 0)
		{
		}

		public BitStreamReader(Stream input, Encoding encoding, bool leaveOpen)
		{
			if (input == null)
			{
				throw new ArgumentNullException("input");
			}
			if (encoding == null)
			{
				throw new ArgumentNullException("encoding");
			}
			baseStream = input;
			this.leaveOpen = leaveOpen;
			this.encoding = encoding;
			buffer = new byte[wcrmye.sqfrgc(15)];
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				Stream stream = baseStream;
				if (stream != null && !leaveOpen)
				{
					stream.Close();
				}
			}
			baseStream = null;
			encoding = null;
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(wcrmye.sqfrgc(2) != 0);
		}

		internal static void ThrowEndOfStream()
		{
			throw new EndOfStreamException("Attempted to read beyond the end of the file.");
		}

		internal void AlignToByte()
		{
			bitOffset = wcrmye.sqfrgc(3);
		}

		/// <summary>
		///     Reads the next bit from the current stream.
		/// </summary>
		/// <returns>True if the bit is set.</returns>
		public bool ReadBoolean()
		{
			EnsureBits(wcrmye.sqfrgc(2));
			return ReadBitsCore(wcrmye.sqfrgc(2)) > wcrmye.sqfrgc(3);
		}

		/// <summary>
		///     Reads the given number of bits from the current stream.
		/// </summary>
		/// <returns>The bits read.</returns>
		public long ReadBits(int bitCount)
		{
			if (bitCount <= wcrmye.sqfrgc(3) || bitCount > wcrmye.sqfrgc(49))
			{
				throw new ArgumentOutOfRangeException("bitCount");
			}
			EnsureBits(bitCount);
			return ReadBitsCore(bitCount);
		}

		/// <summary>
		///     Reads the next byte from the current stream.
		/// </summary>
		/// <returns>An unsigned byte.</returns>
		public byte ReadByte()
		{
			EnsureBits(wcrmye.sqfrgc(4));
			if (bitOffset == 0)
			{
				return buffer[wcrmye.sqfrgc(3)];
			}
			return (byte)ReadBitsCore(wcrmye.sqfrgc(4));
		}

		/// <summary>
		///     Reads the next bytes from the current stream.
		/// </summary>
		/// <returns>An array of bytes.</returns>
		public byte[] ReadBytes(int count)
		{
			if (count == 0)
			{
				return new byte[wcrmye.sqfrgc(3)];
			}
			byte[] array = new byte[count];
			if (bitOffset == 0)
			{
				for (int read = 0; read < count;)
				{
					int chunk = baseStream.Read(array, read, count - read);
					if (chunk <= 0)
					{
						ThrowEndOfStream();
					}
					read += chunk;
				}
				return array;
			}
			for (int i = wcrmye.sqfrgc(3); i < count; i += wcrmye.sqfrgc(2))
			{
				EnsureBits(wcrmye.sqfrgc(4));
				array[i] = (byte)ReadBitsCore(wcrmye.sqfrgc(4));
			}
			return array;
		}

		/// <summary>
		///     Reads the next 32-bit integer from the current stream.
		/// </summary>
		/// <returns>A signed integer.</returns>
		public int ReadInt32()
		{
			EnsureBits(wcrmye.sqfrgc(75));
			if (bitOffset == 0)
			{
				return buffer[wcrmye.sqfrgc(20)] | (buffer[wcrmye.sqfrgc(9)] << wcrmye.sqfrgc(4)) | (buffer[wcrmye.sqfrgc(2)] << wcrmye.sqfrgc(74)) | (buffer[wcrmye.sqfrgc(3)] << wcrmye.sqfrgc(103));
			}
			return (int)ReadBitsCore(wcrmye.sqfrgc(75));
		}

		/// <summary>
		///     Reads the next 64-bit integer from the current stream.
		/// </summary>
		/// <returns>A signed long integer.</returns>
		public long ReadInt64()
		{
			EnsureBits(wcrmye.sqfrgc(49));
			if (bitOffset == 0)
			{
				uint num = buffer[wcrmye.sqfrgc(47)] | ((uint)buffer[wcrmye.sqfrgc(72)] << wcrmye.sqfrgc(4)) | ((uint)buffer[wcrmye.sqfrgc(29)] << wcrmye.sqfrgc(74)) | ((uint)buffer[wcrmye.sqfrgc(10)] << wcrmye.sqfrgc(103));
				return ((long)(buffer[wcrmye.sqfrgc(20)] | (buffer[wcrmye.sqfrgc(9)] << wcrmye.sqfrgc(4)) | (buffer[wcrmye.sqfrgc(2)] << wcrmye.sqfrgc(74)) | (buffer[wcrmye.sqfrgc(3)] << wcrmye.sqfrgc(103))) << wcrmye.sqfrgc(75)) | num;
			}
			return ReadBitsCore(wcrmye.sqfrgc(49));
		}

		/// <summary>
		///     Reads the next 16-bit unsigned integer from the current stream.
		/// </summary>
		/// <returns>An unsigned short integer.</returns>
		public ushort ReadUInt16()
		{
			EnsureBits(wcrmye.sqfrgc(74));
			if (bitOffset == 0)
			{
				return (ushort)(buffer[wcrmye.sqfrgc(2)] | (buffer[wcrmye.sqfrgc(3)] << wcrmye.sqfrgc(4)));
			}
			return (ushort)ReadBitsCore(wcrmye.sqfrgc(74));
		}

		/// <summary>
		///     Reads the next length-prefixed string from the current stream.
		/// </summary>
		/// <returns>The decoded string.</returns>
		public string ReadString()
		{
			int num = (int)ReadVarUInt32();
			if (num == 0)
			{
				return string.Empty;
			}
			byte[] bytes = ReadBytes(num);
			return encoding.GetString(bytes, wcrmye.sqfrgc(3), bytes.Length);
		}

		public DateTime ReadPackedDate()
		{
			ushort num = ReadUInt16();
			int day = num & wcrmye.sqfrgc(108);
			int month = (num >> wcrmye.sqfrgc(29)) & wcrmye.sqfrgc(93);
			return new DateTime((num >> wcrmye.sqfrgc(71)) + wcrmye.sqfrgc(923), month, day);
		}

		public DateTime ReadDateWithYear()
		{
			uint value = ReadVarUInt32();
			ushort num = ReadUInt16();
			int day = num & wcrmye.sqfrgc(108);
			int month = (num >> wcrmye.sqfrgc(29)) & wcrmye.sqfrgc(93);
			return new DateTime((int)value, month, day);
		}

		/// <summary>
		///     Reads the next variable-length unsigned integer from the current stream.
		/// </summary>
		/// <returns>An unsigned integer.</returns>
		public uint ReadVarUInt32()
		{
			byte first = ReadByte();
			if ((first & wcrmye.sqfrgc(50)) == 0)
			{
				return first;
			}
			if ((first & wcrmye.sqfrgc(49)) == 0)
			{
				return (uint)(((first & wcrmye.sqfrgc(852)) << wcrmye.sqfrgc(4)) | ReadByte());
			}
			return (uint)((first & wcrmye.sqfrgc(1334)) << wcrmye.sqfrgc(103)) | ((uint)ReadByte() << wcrmye.sqfrgc(74)) | ((uint)ReadByte() << wcrmye.sqfrgc(4)) | ReadByte();
		}

		/// <summary>
		///     Reads the next array from the current stream. The array is prefixed with its length.
		/// </summary>
		/// <returns>An array of bytes.</returns>
		public byte[] ReadByteArray()
		{
			int length = (int)ReadVarUInt32();
			if (length > wcrmye.sqfrgc(3))
			{
				if (length > wcrmye.sqfrgc(27))
				{
					AlignToByte();
				}
				return ReadBytes(length);
			}
			return new byte[wcrmye.sqfrgc(3)];
		}

		private void EnsureBits(int bitCount)
		{
			bool hasPartialByte = (uint)bitOffset > (uint)wcrmye.sqfrgc(3);
			int available = hasPartialByte ? wcrmye.sqfrgc(4) - bitOffset : wcrmye.sqfrgc(3);
			if (bitCount <= available)
			{
				return;
			}
			int missing = bitCount - available;
			int byteCount = missing / wcrmye.sqfrgc(4) + ((missing % wcrmye.sqfrgc(4) != 0) ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3));
			int offset = hasPartialByte ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3);
			for (int read = 0; read < byteCount;)
			{
				int chunk = baseStream.Read(buffer, offset + read, byteCount - read);
				if (chunk <= 0)
				{
					ThrowEndOfStream();
				}
				read += chunk;
			}
		}

		private long ReadBitsCore(int bitCount)
		{
			int available = wcrmye.sqfrgc(4) - bitOffset;
			if (bitCount < available)
			{
				long bits = ExtractBits(wcrmye.sqfrgc(3), bitOffset, bitCount);
				bitOffset += bitCount;
				return bits;
			}
			long result = ExtractBits(wcrmye.sqfrgc(3), bitOffset, available);
			int remaining = bitCount - available;
			bitOffset = wcrmye.sqfrgc(3);
			if (remaining == 0)
			{
				return result;
			}
			int fullBytes = remaining / wcrmye.sqfrgc(4);
			int index = wcrmye.sqfrgc(3);
			while (index < fullBytes)
			{
				result = result << wcrmye.sqfrgc(4);
				result |= buffer[index + wcrmye.sqfrgc(2)];
				index += wcrmye.sqfrgc(2);
			}
			bitOffset = remaining % wcrmye.sqfrgc(4);
			if (bitOffset > wcrmye.sqfrgc(3))
			{
				result = result << (bitOffset & wcrmye.sqfrgc(196));
				result |= (byte)ExtractBits(index = index + wcrmye.sqfrgc(2), wcrmye.sqfrgc(3), bitOffset);
				buffer[wcrmye.sqfrgc(3)] = buffer[index];
			}
			return result;
		}

		private int ExtractBits(int index, int offset, int count)
		{
			int num = wcrmye.sqfrgc(4) - count;
			return (buffer[index] >> ((num - offset) & wcrmye.sqfrgc(108))) & (wcrmye.sqfrgc(27) >> (num & wcrmye.sqfrgc(108)));
		}
	}
}
