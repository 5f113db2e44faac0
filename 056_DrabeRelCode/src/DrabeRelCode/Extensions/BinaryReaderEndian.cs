using System;
using System.IO;
using System.Text;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Provides a way to read big-endian primitive data types and bit fields from a <see cref="Stream"/>.
    /// </summary>
    internal sealed partial class BinaryReaderEndian : IDisposable
    {
        Stream baseStream;
        Encoding encoding;
        bool leaveOpen;
        byte[] buffer;
        int bitPosition;

        /// <summary>
        /// Gets the underlying stream associated with the binary reader.
        /// </summary>
        public Stream BaseStream { get { return baseStream; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryReaderEndian"/> class
        /// based on the specified stream.
        /// </summary>
        /// <param name="stream">
        /// The stream on which to operate. It must already be open.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="stream"/> is <see langword="null"/>.
        /// </exception>
        public BinaryReaderEndian(Stream stream) : this(stream, Encoding.UTF8, kytdkl.bpqynq(3) != 0) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryReaderEndian"/> class
        /// based on the specified stream.
        /// </summary>
        /// <param name="stream">
        /// The stream on which to operate. It must already be open.
        /// </param>
        /// <param name="encoding">
        /// The encoding used to read strings.
        /// </param>
        /// <param name="leaveOpen">
        /// If <see langword="true"/>, the stream is left open when the reader is disposed.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <para>
        /// <paramref name="stream"/> is <see langword="null"/>.
        /// </para>
        /// - or -
        /// <para>
        /// <paramref name="encoding"/> is <see langword="null"/>.
        /// </para>
        /// </exception>
        public BinaryReaderEndian(Stream stream, Encoding encoding, bool leaveOpen)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("34L39sUq^ZEIe^X`Y0dAKU`_UiIPFP+ajPWIa_VH._UIalPWMC2779:0=;H2A8;G0A/@E?D6I.C0G,8)B)P", 60916), kytdkl.bpqynq(1501)));
            }

            if (encoding == null)
            {
                throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("34L39sUq^ZEICMA;1.;.768/10;**'\"893(&#793389--209$\"\"*1+(,.)#.\"(, &.\"', !\" !*  !*\"\"  \"\"\"'  +#\"#1))0'(.'9+6+8166;/<1;1;<2:4?6>68> 2 #<!'@ ,&#6'&K.6-2@>F5J<", 61410), kytdkl.bpqynq(1502)));
            }

            this.baseStream = stream;
            this.encoding = encoding;
            this.leaveOpen = leaveOpen;
            this.buffer = new byte[kytdkl.bpqynq(15)];
        }

        /// <summary>
        /// Releases the reader and closes the underlying stream unless it is to be left open.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            Stream s = null;
            if (disposing)
            {
                s = baseStream;
                if (s != null && !leaveOpen)
                    s.Close();
            }
            baseStream = null; encoding = null;
        }
        /// <summary>
        /// Releases all resources used by this <see cref="BinaryReaderEndian"/>.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            this.Dispose(kytdkl.bpqynq(2) != 0);
        }

        internal static void ThrowEndOfStream()
        {
            throw new EndOfStreamException(kysykl.gknwmm(kytdko.bpqyoa("34L39sUq^ZEICDIHA8#0'\"**#5=+3144--$%5..28;5.(04>:4<.G  '=", 58671), kytdkl.bpqynq(1503)));
        }
        internal void ResetBitPosition()
        {
            bitPosition = kytdkl.bpqynq(3);
        }

        /// <summary>
        /// Reads a single bit as a <see langword="bool"/>.
        /// </summary>
        /// <returns>The value read from the stream.</returns>
        /// <exception cref="EndOfStreamException">
        /// The end of the stream is reached.
        /// </exception>
        /// <exception cref="IOException">
        /// An I/O error occurs.
        /// </exception>
        public bool ReadBoolean()
        {
            EnsureBits(kytdkl.bpqynq(2));
            return ReadBitsCore(kytdkl.bpqynq(2)) > kytdkl.bpqynq(3);
        }

        /// <summary>
        /// Reads the given number of bits.
        /// </summary>
        /// <returns>
        /// The bits read from the stream.
        /// </returns>
        /// <exception cref="ObjectDisposedException">
        /// The stream is closed.
        /// </exception>
        /// <exception cref="EndOfStreamException">
        /// The end of the stream is reached.
        /// </exception>
        /// <exception cref="IOException">
        /// An I/O error occurs.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="numBits"/> is not positive or exceeds the supported number of bits.
        /// </exception>
        public long ReadBits(int numBits)
        {
            if (numBits <= kytdkl.bpqynq(3) || numBits > kytdkl.bpqynq(58))
            {
                throw new ArgumentOutOfRangeException(kysykl.gknwmm(kytdko.bpqyoa("<<\",.+G+5!5!!#) ::A", 61941), kytdkl.bpqynq(1504)));
            }
            EnsureBits(numBits);
            return ReadBitsCore(numBits);
        }

        /// <summary>
        /// Reads a <see cref="byte"/>.
        /// </summary>
        /// <returns>
        /// The value read from the stream.
        /// </returns>
        /// <exception cref="ObjectDisposedException">
        /// The stream is closed.
        /// </exception>
        /// <exception cref="EndOfStreamException">
        /// The end of the stream is reached.
        /// </exception>
        /// <exception cref="IOException">
        /// An I/O error occurs.
        /// </exception>
        public byte ReadByte()
        {
            EnsureBits(kytdkl.bpqynq(4));
            if (bitPosition == 0)
            {
                return buffer[kytdkl.bpqynq(3)];
            }
            return (byte)ReadBitsCore(kytdkl.bpqynq(4));
        }

        /// <summary>
        /// Reads an <see cref="int"/>.
        /// </summary>
        /// <returns>
        /// The value read from the stream.
        /// </returns>
        /// <exception cref="ObjectDisposedException">
        /// The stream is closed.
        /// </exception>
        /// <exception cref="EndOfStreamException">
        /// The end of the stream is reached.
        /// </exception>
        /// <exception cref="IOException">
        /// An I/O error occurs.
        /// </exception>
        public int ReadInt32()
        {
            EnsureBits(kytdkl.bpqynq(57));
            if (bitPosition == 0)
            {
                return buffer[kytdkl.bpqynq(20)] | buffer[kytdkl.bpqynq(9)] << kytdkl.bpqynq(4) | buffer[kytdkl.bpqynq(2)] << kytdkl.bpqynq(66) | buffer[kytdkl.bpqynq(3)] << kytdkl.bpqynq(129);
            }
            return (int)ReadBitsCore(kytdkl.bpqynq(57));
        }

        /// <summary>
        /// Reads a 64-bit signed integer.
        /// </summary>
        /// <returns>
        /// The value read from the stream.
        /// </returns>
        /// <exception cref="ObjectDisposedException">
        /// The stream is closed.
        /// </exception>
        /// <exception cref="EndOfStreamException">
        /// The end of the stream is reached.
        /// </exception>
        /// <exception cref="IOException">
        /// An I/O error occurs.
        /// </exception>
        public long ReadInt64()
        {
            EnsureBits(kytdkl.bpqynq(58));
            if (bitPosition == 0)
            {
                uint lo = buffer[kytdkl.bpqynq(48)]
                    | (uint)buffer[kytdkl.bpqynq(99)] << kytdkl.bpqynq(4)
                    | (uint)buffer[kytdkl.bpqynq(29)] << kytdkl.bpqynq(66)
                    | (uint)buffer[kytdkl.bpqynq(10)] << kytdkl.bpqynq(129);

                return (long)(buffer[kytdkl.bpqynq(20)]
                    | buffer[kytdkl.bpqynq(9)] << kytdkl.bpqynq(4)
                    | buffer[kytdkl.bpqynq(2)] << kytdkl.bpqynq(66)
                    | buffer[kytdkl.bpqynq(3)] << kytdkl.bpqynq(129)) << kytdkl.bpqynq(57) | lo;
            }
            return ReadBitsCore(kytdkl.bpqynq(58));
        }

        /// <summary>
        /// Reads a <see cref="ushort"/>.
        /// </summary>
        /// <returns>
        /// The value read from the stream.
        /// </returns>
        /// <exception cref="ObjectDisposedException">
        /// The stream is closed.
        /// </exception>
        /// <exception cref="EndOfStreamException">
        /// The end of the stream is reached.
        /// </exception>
        /// <exception cref="IOException">
        /// An I/O error occurs.
        /// </exception>
        public ushort ReadUInt16()
        {
            EnsureBits(kytdkl.bpqynq(66));
            if (bitPosition == 0)
            {
                return (ushort)(buffer[kytdkl.bpqynq(2)]
                    | buffer[kytdkl.bpqynq(3)] << kytdkl.bpqynq(4));
            }
            return (ushort)ReadBitsCore(kytdkl.bpqynq(66));
        }

        /// <summary>
        /// Reads a length-prefixed <see cref="string"/>.
        /// </summary>
        /// <returns>
        /// The value read from the stream.
        /// </returns>
        /// <exception cref="ObjectDisposedException">
        /// The stream is closed.
        /// </exception>
        /// <exception cref="EndOfStreamException">
        /// The end of the stream is reached.
        /// </exception>
        /// <exception cref="IOException">
        /// An I/O error occurs.
        /// </exception>
        public string ReadString()
        {
            int length = (int)ReadCompactUInt32();
            if (length == 0)
            {
                return string.Empty;
            }
            byte[] bytes = ReadBytes(length);
            return encoding.GetString(bytes, kytdkl.bpqynq(3), bytes.Length);
        }

        /// <summary>
        /// Reads a <see cref="DateTime"/> packed into a single 16-bit value.
        /// </summary>
        /// <returns>
        /// The value read from the stream.
        /// </returns>
        /// <exception cref="ObjectDisposedException">
        /// The stream is closed.
        /// </exception>
        /// <exception cref="EndOfStreamException">
        /// The end of the stream is reached.
        /// </exception>
        /// <exception cref="IOException">
        /// An I/O error occurs.
        /// </exception>
        public DateTime ReadDate()
        {
            ushort num = ReadUInt16();
            int day = num & kytdkl.bpqynq(124);
            int month = (num >> kytdkl.bpqynq(29)) & kytdkl.bpqynq(110);
            int year = (num >> kytdkl.bpqynq(98)) + kytdkl.bpqynq(1095);
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Reads a <see cref="DateTime"/> stored as a compact year followed by a 16-bit month and day.
        /// </summary>
        /// <returns>
        /// The value read from the stream.
        /// </returns>
        /// <exception cref="ObjectDisposedException">
        /// The stream is closed.
        /// </exception>
        /// <exception cref="EndOfStreamException">
        /// The end of the stream is reached.
        /// </exception>
        /// <exception cref="IOException">
        /// An I/O error occurs.
        /// </exception>
        public DateTime ReadDateWithYear()
        {
            uint num1 = ReadCompactUInt32();
            ushort num2 = ReadUInt16();
            int day = num2 & kytdkl.bpqynq(124);
            int month = (num2 >> kytdkl.bpqynq(29)) & kytdkl.bpqynq(110);
            int year = (int)num1;
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Reads a <see cref="uint"/> stored in one, two or four bytes.
        /// </summary>
        /// <returns>
        /// The value read from the stream.
        /// </returns>
        /// <exception cref="ObjectDisposedException">
        /// The stream is closed.
        /// </exception>
        /// <exception cref="EndOfStreamException">
        /// The end of the stream is reached.
        /// </exception>
        /// <exception cref="IOException">
        /// An I/O error occurs.
        /// </exception>
        public uint ReadCompactUInt32()
        {
            byte num = ReadByte();
            if ((num & kytdkl.bpqynq(77)) == 0)
            {
                return num;
            }
            if ((num & kytdkl.bpqynq(58)) == 0)
            {
                return (uint)((num & kytdkl.bpqynq(1505)) << kytdkl.bpqynq(4) | ReadByte());
            }
            return (uint)((num & kytdkl.bpqynq(1506)) << kytdkl.bpqynq(129)) | (uint)ReadByte() << kytdkl.bpqynq(66) | (uint)ReadByte() << kytdkl.bpqynq(4) | ReadByte();
        }

        /// <summary>
        /// Reads a length-prefixed <see langword="byte"/> array.
        /// </summary>
        /// <returns>
        /// The bytes read from the stream.
        /// </returns>
        /// <exception cref="ObjectDisposedException">
        /// The stream is closed.
        /// </exception>
        /// <exception cref="EndOfStreamException">
        /// The end of the stream is reached.
        /// </exception>
        /// <exception cref="IOException">
        /// An I/O error occurs.
        /// </exception>
        public byte[] ReadByteArray()
        {
            int length = (int)ReadCompactUInt32();
            if (length <= kytdkl.bpqynq(3))
            {
                return new byte[kytdkl.bpqynq(3)];
            }
            if (length > kytdkl.bpqynq(27))
            {
                ResetBitPosition();
            }
            return ReadBytes(length);
        }

        void EnsureBits(int count)
        {
            bool hasPendingByte = bitPosition != kytdkl.bpqynq(3);
            int available = hasPendingByte ? kytdkl.bpqynq(4) - bitPosition : kytdkl.bpqynq(3);
            if (count > available)
            {
                int missing = count - available;
                int byteCount = missing / kytdkl.bpqynq(4) + (missing % kytdkl.bpqynq(4) != 0 ? kytdkl.bpqynq(2) : kytdkl.bpqynq(3));
                int offset = hasPendingByte ? kytdkl.bpqynq(2) : kytdkl.bpqynq(3);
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
        }

        long ReadBitsCore(int count)
        {
            int available = kytdkl.bpqynq(4) - bitPosition;
            if (count < available)
            {
                long result = ExtractBits(kytdkl.bpqynq(3), bitPosition, count);
                bitPosition += count;
                return result;
            }
            else
            {
                long result = ExtractBits(kytdkl.bpqynq(3), bitPosition, available);

                int remaining = count - available;
                bitPosition = kytdkl.bpqynq(3);
                if (remaining == 0)
                {
                    return result;
                }

                int fullBytes = remaining / kytdkl.bpqynq(4);
                int index = kytdkl.bpqynq(3);
                while (index < fullBytes)
                {
                    result = result << kytdkl.bpqynq(4);
                    result |= buffer[index + kytdkl.bpqynq(2)];
                    index += kytdkl.bpqynq(2);
                }
                bitPosition = remaining % kytdkl.bpqynq(4);
                if (bitPosition > kytdkl.bpqynq(3))
                {
                    result = result << (bitPosition & kytdkl.bpqynq(182));
                    index += kytdkl.bpqynq(2);
                    result |= (byte)ExtractBits(index, kytdkl.bpqynq(3), bitPosition);
                    buffer[kytdkl.bpqynq(3)] = buffer[index];
                }
                return result;
            }
        }

        int ExtractBits(int index, int offset, int count)
        {
            int shift = kytdkl.bpqynq(4) - count;
            return (buffer[index] >> (shift - offset & kytdkl.bpqynq(124))) & (kytdkl.bpqynq(27) >> (shift & kytdkl.bpqynq(124)));
        }

        internal static int SelectValue(int key)
        {
            int offset = key - ~(kytdkl.bpqynq(1507) + kytdkl.bpqynq(1508) - kytdkl.bpqynq(1509) + kytdkl.bpqynq(1510));
            switch (offset)
            {
                case 11:
                    return ~(-(kytdkl.bpqynq(1511) ^ kytdkl.bpqynq(1511)) << kytdkl.bpqynq(2));
                case 2:
                    return ~(kytdkl.bpqynq(1512) + kytdkl.bpqynq(1513));
                case 9:
                    return -kytdkl.bpqynq(29);
                case 12:
                    return (kytdkl.bpqynq(1514) + kytdkl.bpqynq(1515)) >> kytdkl.bpqynq(2);
                case 6:
                    return ~-((kytdkl.bpqynq(1516) ^ kytdkl.bpqynq(1517)) + kytdkl.bpqynq(1518));
                case 5:
                    return ~(-(kytdkl.bpqynq(1519) ^ kytdkl.bpqynq(1520)) >> kytdkl.bpqynq(9));
                case 4:
                    return -(((kytdkl.bpqynq(1521) + kytdkl.bpqynq(1522)) ^ kytdkl.bpqynq(1523)) - kytdkl.bpqynq(1524));
                case 10:
                    return (-kytdkl.bpqynq(1525) + kytdkl.bpqynq(1526)) ^ kytdkl.bpqynq(1527);
                case 8:
                    return ~((kytdkl.bpqynq(1528) ^ kytdkl.bpqynq(1529)) + kytdkl.bpqynq(1530));
                case 0:
                    return (kytdkl.bpqynq(1531) ^ kytdkl.bpqynq(1532)) + kytdkl.bpqynq(1533);
                case 7:
                    return kytdkl.bpqynq(1534) ^ kytdkl.bpqynq(1535);
                case 22:
                    return (-(kytdkl.bpqynq(1536) >> kytdkl.bpqynq(10)) ^ kytdkl.bpqynq(1537)) - kytdkl.bpqynq(1538);
                case 17:
                    return -kytdkl.bpqynq(1539) + kytdkl.bpqynq(1540) - kytdkl.bpqynq(1541) + kytdkl.bpqynq(1542);
                case 14:
                    return (~(kytdkl.bpqynq(1543) >> kytdkl.bpqynq(2)) ^ kytdkl.bpqynq(1544)) + kytdkl.bpqynq(1545);
                default:
                    return ~(kytdkl.bpqynq(1546) - kytdkl.bpqynq(1547)) >> kytdkl.bpqynq(29);
            }
        }
    }
}
