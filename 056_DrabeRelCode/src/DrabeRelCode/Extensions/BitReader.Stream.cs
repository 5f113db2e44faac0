/*
 * Reads a most-significant-bit-first bit stream from an underlying Stream as booleans, integers of
 * any width up to 64 bits, big-endian fixed-size integers, variable-length lengths, strings, byte
 * blocks and packed dates. Each read first calls EnsureBits to pull just enough bytes into a small
 * buffer, then TakeBits consumes them. _bitPos and _buff[0] carry a partly used byte from one call
 * to the next. Reads that start on a byte boundary take fast paths that read whole bytes from the
 * buffer or straight from the stream. Running out of input raises EndOfStreamException.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Reads big-endian values bit by bit from a stream.
    /// </summary>
    internal sealed class BitReader : System.IDisposable
    {
        private System.IO.Stream _input;
        private System.Text.Encoding _encoding;
        private readonly bool _leaveOpen;
        /// <summary>
        /// Holds the carried-over byte at index 0 plus up to eight new bytes, enough for a 64-bit
        /// read that starts mid-byte: 7 leftover bits need 57 more, which is 8 bytes at indexes 1
        /// to 8.
        /// </summary>
        private byte[] _buff;
        /// <summary>
        /// Counts the bits already consumed from _buff[0], starting at its most significant end; 0
        /// means aligned, so no bits are carried and the next read refills _buff from index 0.
        /// </summary>
        private int _bitPos;

        public System.IO.Stream BaseStream { get { return _input; } }

        /// <summary>
        /// Uses UTF-8 for strings and closes the stream on dispose.
        /// </summary>
        public BitReader(System.IO.Stream input) : this(input, System.Text.Encoding.UTF8, false)
        {
        }

        public BitReader(System.IO.Stream input, System.Text.Encoding encoding, bool leaveOpen)
        {
            if (input == null)
            {
                throw new System.ArgumentNullException("input");
            }
            if (encoding == null)
            {
                throw new System.ArgumentNullException("encoding");
            }
            _input = input;
            _leaveOpen = leaveOpen;
            _encoding = encoding;
            _buff = new byte[9];
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing _input before closing means a second Dispose finds null and does not
                // close the stream again.
                System.IO.Stream input = _input;
                _input = null;
                if (input != null && !_leaveOpen)
                {
                    input.Close();
                }
            }
            _input = null;
            _encoding = null;
        }

        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
            Dispose(true);
        }

        /// <summary>
        /// Raised whenever the stream returns no data before the requested bytes have been filled.
        /// </summary>
        internal static void ThrowIOException()
        {
            throw new System.IO.EndOfStreamException("Stream reached end-of-file unexpectedly.");
        }

        /// <summary>
        /// Setting the position to 0 discards any unread bits left in _buff[0], so the next read
        /// starts at the next stream byte.
        /// </summary>
        internal void ResetBufferPosition()
        {
            _bitPos = 0;
        }

        public bool ReadBoolean()
        {
            EnsureBits(1);
            return TakeBits(1) > 0;
        }

        public long ReadBits(int maxLen)
        {
            // The result must fit in a long, so 1 to 64 bits are allowed; the first bit read
            // becomes the most significant bit of the right-aligned result.
            if (maxLen <= 0 || maxLen > 64)
            {
                throw new System.ArgumentOutOfRangeException("maxLen exceeds supported type.");
            }

            EnsureBits(maxLen);
            return TakeBits(maxLen);
        }

        public byte ReadByte()
        {
            EnsureBits(8);
            // When aligned, EnsureBits has just read one byte into _buff[0] and _bitPos stays 0,
            // so the byte is consumed without any shifting.
            if (_bitPos == 0)
            {
                return _buff[0];
            }
            return (byte)TakeBits(8);
        }

        public byte[] ReadBytes(int count)
        {
            if (count == 0)
            {
                return new byte[0];
            }

            if (count < 0)
            {
                throw new System.ArgumentOutOfRangeException("count");
            }

            // Aligned requests bypass the bit buffer and copy straight from the stream; otherwise
            // each byte is built from eight bits that span two stream bytes.
            if (_bitPos == 0)
            {
                return ReadAlignedBytes(count);
            }

            using (System.IO.MemoryStream result = new System.IO.MemoryStream(System.Math.Min(count, 81920)))
            {
                for (int i = 0; i < count; i++)
                {
                    EnsureBits(8);
                    result.WriteByte((byte)TakeBits(8));
                }

                return result.ToArray();
            }
        }

        /// <summary>
        /// Reads exactly count bytes in blocks of at most 81920, looping because Stream.Read may
        /// return fewer bytes than asked.
        /// </summary>
        private byte[] ReadAlignedBytes(int count)
        {
            byte[] chunk = new byte[System.Math.Min(count, 81920)];
            using (System.IO.MemoryStream result = new System.IO.MemoryStream(chunk.Length))
            {
                int remaining = count;
                while (remaining > 0)
                {
                    int read = _input.Read(chunk, 0, System.Math.Min(remaining, chunk.Length));
                    if (read <= 0)
                    {
                        ThrowIOException();
                    }
                    result.Write(chunk, 0, read);
                    remaining -= read;
                }

                return result.ToArray();
            }
        }

        public int ReadInt32()
        {
            EnsureBits(32);

            if (_bitPos == 0)
            {
                // EnsureBits placed four fresh bytes at _buff[0..3], which are combined
                // big-endian, so 12 34 56 78 gives 0x12345678.
                return _buff[3] | (_buff[2] << 8) | (_buff[1] << 16) | (_buff[0] << 24);
            }

            return (int)TakeBits(32);
        }

        public long ReadInt64()
        {
            EnsureBits(64);

            if (_bitPos == 0)
            {
                // Builds the low half as an unsigned value so that a set top bit is not
                // sign-extended when it is combined with the upper half.
                uint low = _buff[7] | ((uint)_buff[6] << 8) | ((uint)_buff[5] << 16) | ((uint)_buff[4] << 24);
                return ((long)(_buff[3] | (_buff[2] << 8) | (_buff[1] << 16) | (_buff[0] << 24)) << 32) | low;
            }

            return TakeBits(64);
        }

        public ushort ReadUInt16()
        {
            EnsureBits(16);

            if (_bitPos == 0)
            {
                return (ushort)(_buff[1] | (_buff[0] << 8));
            }

            return (ushort)TakeBits(16);
        }

        public string ReadString()
        {
            // The length counts bytes, not characters, and uses the variable-length ReadU32
            // encoding.
            int length = (int)ReadU32();
            if (length != 0)
            {
                byte[] chars = ReadBytes(length);
                return _encoding.GetString(chars, 0, chars.Length);
            }
            return string.Empty;
        }

        /// <summary>
        /// Unpacks 16 bits: the low 5 bits are the day, the next 4 the month, and the top 7 the
        /// years after 1980; a zero day or month, or a month over 12, makes the DateTime
        /// constructor throw.
        /// </summary>
        public System.DateTime ReadDate()
        {
            ushort hv = ReadUInt16();
            int day = hv & 31;
            int month = (hv >> 5) & 15;
            int year = (hv >> 9) + 1980;
            return new System.DateTime(year, month, day);
        }

        /// <summary>
        /// The year comes whole from ReadU32, and only the day and month fields of the following 16
        /// bits are used; their top 7 bits are ignored.
        /// </summary>
        public System.DateTime ReadDateTime()
        {
            uint sv = ReadU32();
            ushort hv = ReadUInt16();
            int day = hv & 31;
            int month = (hv >> 5) & 15;
            return new System.DateTime((int)sv, month, day);
        }

        /// <summary>
        /// Read 32bit unsigned int.
        /// </summary>
        /// <returns>unsigned 32bit int</returns>
        public uint ReadU32()
        {
            // Top bit 0 gives a 7-bit value in one byte; top bits 11 give a 14-bit value over two
            // bytes, e.g. C1 02 gives 258; top bits 10 give a 30-bit value over four bytes.
            byte b = ReadByte();
            if ((b & 128) == 0)
            {
                return b;
            }
            if ((b & 64) != 0)
            {
                return (uint)(((b & 63) << 8) | ReadByte());
            }

            return (uint)((b & 63) << 24)
                   | ((uint)ReadByte() << 16)
                   | ((uint)ReadByte() << 8)
                   | ReadByte();
        }

        /// <summary>
        /// Read length prefixed bytes.
        /// </summary>
        public byte[] ReadLenPrefixedBytes()
        {
            int length = (int)ReadU32();

            // ReadU32 yields at most 30 bits, so the int cast stays non-negative and only zero
            // reaches this branch.
            if (length <= 0)
            {
                return new byte[0];
            }
            // For lengths above 255 the payload starts on a byte boundary: unread bits of the
            // current byte are skipped and the bytes are copied straight from the stream.
            if (length > 255)
            {
                ResetBufferPosition();
            }
            return ReadBytes(length);
        }

        /// <summary>
        /// Reads only the bytes needed beyond the unread bits in _buff[0]; e.g. with _bitPos 3,
        /// five bits are left, so a 16-bit request reads 2 bytes into _buff[1] and _buff[2].
        /// </summary>
        private void EnsureBits(int count)
        {
            bool partial = _bitPos > 0;
            int available = partial ? 8 - _bitPos : 0;
            if (count <= available)
            {
                return;
            }

            int missing = count - available;
            int byteCount = missing / 8 + (missing % 8 != 0 ? 1 : 0);
            // A partial byte stays at index 0, so new bytes go after it; when aligned, index 0 is
            // overwritten.
            int offset = partial ? 1 : 0;
            for (int read = 0; read < byteCount;)
            {
                int chunk = _input.Read(_buff, offset + read, byteCount - read);
                if (chunk <= 0)
                {
                    ThrowIOException();
                }
                read += chunk;
            }
        }

        /// <summary>
        /// Consumes bits in order: the rest of _buff[0], then whole bytes from _buff[1] on, then
        /// the leading bits of one more byte, which is copied to _buff[0] so that its remaining
        /// bits serve the next read.
        /// </summary>
        private long TakeBits(int count)
        {
            int available = 8 - _bitPos;

            // The request fits inside the current byte, so _bitPos only advances and stays below
            // 8.
            if (count < available)
            {
                long value = ExtractBits(0, _bitPos, count);
                _bitPos += count;
                return value;
            }

            long result = ExtractBits(0, _bitPos, available);
            _bitPos = 0;

            int left = count - available;
            if (left == 0)
            {
                return result;
            }

            int fullBytes = left / 8;
            int i = 0;
            for (; i < fullBytes; i++)
            {
                result = result << 8;
                result |= _buff[i + 1];
            }

            // E.g. with _bitPos 3 and count 16: 5 bits come from _buff[0], 8 from _buff[1], then 3
            // from _buff[2], leaving _bitPos 3 with _buff[2] moved to index 0.
            _bitPos = left % 8;
            if (_bitPos > 0)
            {
                result <<= _bitPos;
                result |= (byte)ExtractBits(++i, 0, _bitPos);
                _buff[0] = _buff[i];
            }

            return result;
        }

        /// <summary>
        /// Returns count bits of _buff[index], right-aligned, starting bitOffset bits from the most
        /// significant end; e.g. offset 2 and count 3 on 10110100 gives 110.
        /// </summary>
        private int ExtractBits(int index, int bitOffset, int count)
        {
            int shift = 8 - count;
            return (_buff[index] >> (shift - bitOffset)) & (255 >> shift);
        }
    }
}
