/*
 * Packs values into a stream as a bit stream written highest bit first, with multi-byte integers
 * in big-endian order. Each public write checks whether the stream is byte aligned, meaning
 * _bitLocation is zero. If it is, the bytes go straight to Output. Otherwise the value goes
 * through WriteBitsInternal, which merges it into the partly filled byte held in _buffer[0].
 * Strings and byte arrays are prefixed with a one-, two- or four-byte variable-length count, and
 * dates are packed into 16-bit fields.
 */
#nullable enable

using System;
using System.IO;
using System.Text;


namespace DrabeRelCode.Extensions
{
    ///<summary>  
    /// Writes primitive types in binary  
    ///</summary>  
    internal sealed partial class IronBinaryWriter : IDisposable
    {
        private Stream Output;
        private Encoding Encoding;
        private bool LeaveOpen;

        /// <summary>
        /// _buffer[0] holds the byte being assembled bit by bit, while slots 1 to 8 stage
        /// big-endian integer bytes, so nine slots fit a 64-bit value plus the partial byte.
        /// </summary>
        private byte[] _buffer;
        /// <summary>
        /// Number of bits already filled in _buffer[0], kept between 0 and 7; zero means the output
        /// is byte aligned.
        /// </summary>
        private int _bitLocation;

        /// <summary>  
        /// Initializes a new instance of the IronBinaryWriter class  
        /// </summary>  
        public IronBinaryWriter(Stream output) : this(output, Encoding.UTF8, false)
        {
        }
    
        /// <summary>  
        /// Initializes a new instance of the IronBinaryWriter class  
        /// </summary>  
        public IronBinaryWriter(Stream output, Encoding encoding, bool leaveOpen)
        {
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            if (encoding == null)
            {
                throw new ArgumentNullException("encoding");
            }
            Output = output;
            Encoding = encoding;
            LeaveOpen = leaveOpen;
            _buffer = new byte[9];
        }
    
        // Protected implementation of Dispose pattern.  
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // FlushBits is called while Output is still set and before the stream may be
                // closed.
                FlushBits();
                Stream output = Output;
                if (output != null && !LeaveOpen)
                {
                    output.Close();
                }
            }
    
            Output = null;
            Encoding = null;
        }
    
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }
    
    
        public void WriteBit(bool bit)
        {
            if (bit)
            {
                WriteBits(1, 1);
            }
            else
            {
                WriteBits(0, 1);
            }
        }
    
        /// <summary>
        /// Writes the low length bits of data, highest first; any higher bits of data are dropped
        /// by the masks in WriteBitsInternal.
        /// </summary>
        public void WriteBits(long data, int length)
        {
            if (length <= 0 || length > 64)
            {
                throw new ArgumentOutOfRangeException("length");
            }
            WriteBitsInternal(data, length);
        }
    
        public void WriteByte(byte data)
        {
            if (_bitLocation == 0)
            {
                Output.WriteByte(data);
                return;
            }
            WriteBitsInternal(data, 8);
        }
    
        public void WriteBytes(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (_bitLocation == 0)
            {
                Output.Write(data, 0, data.Length);
                return;
            }
            int i = 0;
            while (i < data.Length)
            {
                WriteBitsInternal(data[i], 8);
                i++;
            }
        }
    
        public void WriteInt16(short data)
        {
            // The aligned path stages bytes from slot 1 so the partial-byte slot 0 is untouched;
            // the unaligned path emits the same big-endian bit order.
            if (_bitLocation == 0)
            {
                _buffer[2] = (byte)data;
                _buffer[1] = (byte)(data >> 8);
                Output.Write(_buffer, 1, 2);
                return;
            }
            WriteBitsInternal(data, 16);
        }
    
        public void WriteInt32(int data)
        {
            if (_bitLocation == 0)
            {
                _buffer[4] = (byte)data;
                _buffer[3] = (byte)(data >> 8);
                _buffer[2] = (byte)(data >> 16);
                _buffer[1] = (byte)(data >> 24);
                Output.Write(_buffer, 1, 4);
                return;
            }
            WriteBitsInternal(data, 32);
        }
    
        public void WriteInt64(long data)
        {
            if (_bitLocation == 0)
            {
                _buffer[8] = (byte)data;
                _buffer[7] = (byte)(data >> 8);
                _buffer[6] = (byte)(data >> 16);
                _buffer[5] = (byte)(data >> 24);
                _buffer[4] = (byte)(data >> 32);
                _buffer[3] = (byte)(data >> 40);
                _buffer[2] = (byte)(data >> 48);
                _buffer[1] = (byte)(data >> 56);
                Output.Write(_buffer, 1, 8);
                return;
            }
            WriteBitsInternal(data, 64);
        }
    
        public void WriteString(string data)
        {
            // Null and empty strings both write a zero length and no bytes.
            byte[] bytes = data == null ? new byte[0] : Encoding.GetBytes(data);
            WriteVariableLength((uint)bytes.Length);
            for (int i = 0; i < bytes.Length; i++)
            {
                WriteByte(bytes[i]);
            }
        }
    
        /// <summary>
        /// Values below 128 take one byte; values below 16384 take two bytes, the first starting
        /// with bits 10; larger values take four bytes with a leading 11. For example, 300 gives
        /// 0x81 then 0x2C.
        /// </summary>
        public void WriteVariableLength(uint data)
        {
            if (data < 128)
            {
                WriteByte((byte)data);
                return;
            }
            if (data < 16384)
            {
                WriteByte((byte)(128 | (int)(data >> 8)));
                WriteByte((byte)((int)data & 255));
                return;
            }
            WriteByte((byte)((int)(data >> 24) | 192));
            WriteByte((byte)((int)(data >> 16) & 255));
            WriteByte((byte)((int)(data >> 8) & 255));
            WriteByte((byte)((int)data & 255));
        }

        public void WriteByteArray(byte[] data)
        {
            // A null array is written the same as an empty one.
            int length = data == null ? 0 : data.Length;
            WriteVariableLength((uint)length);
            if (length > 0)
            {
                if (length > 255)
                {
                    FlushBits();
                }
                WriteBytes(data!);
            }
        }

        public void WriteDateBlock(DateTime data)
        {
            // The year offset is clamped to 0 through 63 so it fits the six bits 9 to 14.
            int num = data.Year - 1970;
            if (num < 0)
            {
                num = 0;
            }
            else if (num > 63)
            {
                num = 63;
            }
            // Day takes bits 0 to 4 and month bits 5 to 8; day 15, month 3 and offset 30 give 15 |
            // 96 | 15360 = 15471.
            int value = data.Day;
            value |= data.Month << 5;
            value |= num << 9;
            WriteInt16((short)value);
        }
    
        public void WriteDate(DateTime data)
        {
            // The full year goes as a variable-length count, which is two bytes for years 128 to
            // 16383, followed by day and month packed as in WriteDateBlock but with no year field.
            WriteVariableLength((uint)data.Year);
            int value = data.Day;
            value |= data.Month << 5;
            WriteInt16((short)value);
        }
    
        private void WriteBitsInternal(long data, int length)
        {
            int remaining = 8 - _bitLocation;
            // This branch covers data that fits in the current byte without filling it.
            if (length < remaining)
            {
                // With _bitLocation 0, writing one bit 1 gives mask 1 and shift 7, which sets 0x80
                // and moves _bitLocation to 1.
                int mask = 255 >> ((8 - length) & 7);
                _buffer[0] |= (byte)((data & mask) << ((remaining - length) & 63));
                _bitLocation += length;
                return;
            }
            // rest counts the bits left after topping up _buffer[0]; the top bits of data fill its
            // low free positions.
            int rest = length - remaining;
            _buffer[0] |= (byte)((data >> (rest & 63)) & (255 >> (_bitLocation & 7)));
            _bitLocation = 0;
            if (rest == 0)
            {
                Output.WriteByte(_buffer[0]);
                _buffer[0] = 0;
                return;
            }
            // Whole bytes of the rest are staged in slots 1 onward, so one Write call emits the
            // completed slot 0 and them together.
            int fullBytes = rest / 8;
            int index = 1;
            while (index <= fullBytes)
            {
                rest -= 8;
                _buffer[index] = (byte)(data >> (rest & 63));
                index++;
            }
            Output.Write(_buffer, 0, index);
            // Leftover bits move to the top of a new _buffer[0]. For example, with _bitLocation 3,
            // writing 8 bits of 0xAB ORs 0x15 into slot 0, which is then written, leaves rest at
            // 3, and 0xAB << 5 leaves 0x60 as the new partial byte.
            _bitLocation = rest % 8;
            if (_bitLocation > 0)
            {
                data <<= (8 - _bitLocation) & 63;
                _buffer[0] = (byte)data;
            }
            else
            {
                _buffer[0] = 0;
            }
        }
    }
}
