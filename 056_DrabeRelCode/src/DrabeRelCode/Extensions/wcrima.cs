/*
 * Writes values to a stream most-significant-bit first, packing sub-byte fields into a pending
 * byte held in buffer[0] with bitCount counting its used bits. Each typed writer takes a direct
 * big-endian byte path when bitCount is zero and otherwise routes through WriteBits so the output
 * stays bit-aligned. Lengths use a one-, two- or four-byte prefix, and strings and byte arrays are
 * written after that prefix. Dispose flushes any pending bits before closing the stream.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.IO;
    using System.Text;

    internal sealed class wcrima : IDisposable
    {
        private System.IO.Stream stream;
        private System.Text.Encoding encoding;
        private bool leaveOpen;
        private byte[] buffer;
        private int bitCount;

        public wcrima(System.IO.Stream stream) : this(stream, System.Text.Encoding.UTF8, false) 
        {}
        public wcrima(System.IO.Stream stream, System.Text.Encoding encoding, bool leaveOpen)
        { if (stream == null) {
    throw new ArgumentNullException(nameof(stream));
}
if (encoding == null) {
    throw new ArgumentNullException(nameof(encoding));
}

this.stream = stream;
this.encoding = encoding;
this.leaveOpen = leaveOpen;
// Nine bytes hold the pending byte at index 0 plus up to eight whole bytes, which is what a 64-bit
// write needs.
buffer = new byte[9];
}
        protected void Dispose(bool disposing)
        {
    if (disposing) {
        // Pending bits must be flushed before the stream is released, or the last partial byte is
        // lost.
        lkqelk();
        System.IO.Stream
    a = stream;
        stream = null;
        if (a != null) {
            if (!leaveOpen) {
                a.Close();
            }
        }
    }

    stream = null;
    encoding = null;
}

        public void Dispose()
        {
    GC.SuppressFinalize(this);
    Dispose(true);
}

        /// <summary>
        /// Pads the pending byte with zero low bits and emits it; does nothing when already
        /// aligned.
        /// </summary>
        public void lkqelk()
        {
    int
    num = bitCount;

    if (num > 0)
    {
        stream.WriteByte(buffer[0]);
        buffer[0] = 0;
        bitCount = 0;
    }
}

        public void lkqell(bool value)
        { WriteBits(value ? 1 : 0, 1);
}

        public void lkqelm(long value, int bits)
        { if (bits <= 0 || bits > 64) {
    throw new System.ArgumentOutOfRangeException(nameof(bits));
}

WriteBits(value, bits);
}

        public void lkqeln(byte value)
        { int
    num = bitCount;
	if (num == 0) { 
        stream.WriteByte(value);
	} else {    
	        WriteBits(value, 8);
	}
}

        public void lkqelo(byte[] bytes)
        { if (bytes == null) {
    throw new System.ArgumentNullException(nameof(bytes));
}

int
num = bitCount;

if (num == 0)
{
    stream.Write(bytes, 0, bytes.Length);
}
else
{
    int
    a = 0;

    while (a < bytes.Length)
    {
        WriteBits(bytes[a], 8);
        a++;
    }
}
}

        public void lkqelp(short value)
        { int
    num = bitCount;
	if (num > 0) {
		WriteBits(value, 16);
	} else {
// Index 1 onward is used so the pending byte at index 0 is left alone; bytes go out big-endian.
buffer[2] = (byte)value;
buffer[1] = (byte)(value >> 8);
stream.Write(buffer, 1, 2);}
}

        public void lkqelq(int value)
        { int
    num = bitCount;
	if (num > 0) {
		WriteBits(value, 32);
	} else {
buffer[4] = (byte)value;
buffer[1] = (byte)(value >> 24);
buffer[2] = (byte)(value >> 16);
buffer[3] = (byte)(value >> 8);
stream.Write(buffer, 1, 4);}
}

        public void lkqelr(long value)
        { int
    num = bitCount;

    if (num > 0)
    {
        WriteBits(value, 64);
    }
    else
    {
buffer[8] = (byte)value;
buffer[5] = (byte)(value >> 24);
buffer[2] = (byte)(value >> 48);
buffer[4] = (byte)(value >> 32);
buffer[6] = (byte)(value >> 16);
buffer[7] = (byte)(value >> 8);
buffer[3] = (byte)(value >> 40);
buffer[1] = (byte)(value >> 56);
stream.Write(buffer, 1, 8);
}
}

        public void lkqels(string value)
        {
    byte[]
    a = value == null ? new byte[0] : encoding.GetBytes(value);

    // The prefix counts encoded bytes, not characters; a null string writes a zero length and
    // nothing else.
    lkqelt((uint)a.Length);

    int
    b = 0;

    while (b < a.Length)
    {
        byte
        c = a[b];
        lkqeln(c);
        b++;
    }
}

        /// <summary>
        /// Prefix layout: below 0x80 one byte; below 0x4000 two bytes with 0x80 set in the first
        /// (300 gives 0x81 0x2C); otherwise four bytes with 0xC0 set in the top byte.
        /// </summary>
        public void lkqelt(uint value)
        { if (value < 0x80) {
    lkqeln((byte)value);
    return;
}

if (value < 0x4000) {
    lkqeln((byte)(0x80 | (int)(value >> 8)));
    lkqeln((byte)((int)value & 0xFF));
    return;
}

lkqeln((byte)((int)(value >> 24) | 0xC0));
lkqeln((byte)((int)(value >> 16) & 0xFF));
lkqeln((byte)((int)(value >> 8) & 0xFF));
lkqeln((byte)((int)value & 0xFF));
}

        public void lkqelu(byte[] bytes)
        {
int
a = wcrikb.xbocoz(bytes) ? 0 : bytes.Length;

// An empty array writes nothing at all, not even a zero length.
if (a <= 0) {
    return;
}

lkqelt((uint)a);

// Arrays longer than 255 bytes start on a byte boundary, so the bulk write can skip bit packing.
if (a > 0xFF) {
    lkqelk();
}

lkqelo(bytes);
}

        public void lkqelv(System.DateTime date)
        {
    int
    a = date.Year - 1980;

    if (a < 0) {
        a = 0;
    } else if (a > 127) {
        a = 127;
    }

    int
    b = date.Day;
    // Packs year-1980 into bits 9-15, month into bits 5-8 and day into bits 0-4; 2000-03-15 gives
    // (20<<9)|(3<<5)|15.
    b |= a << 9;
    b |= date.Month << 5;
    lkqelp((short)b);
}

        public void lkqelw(System.DateTime date)
        { lkqelt((uint)date.Year);
int
a = date.Day;
a |= date.Month << 5;
lkqelp((short)a);
}

        private void WriteBits(long value, int count)
        {
    int
    free = 8 - bitCount;

    // The field fits in the pending byte: keep its low count bits and shift them under the bits
    // already used, e.g. bitCount 3 and count 2 place them at bits 4-3.
    if (count < free)
    {
        int
        mask = 0xFF >> (8 - count & 7);
        buffer[0] |= (byte)((value & mask) << (free - count & 63));
        bitCount += count;
        return;
    }

    int
    rest = count - free;

    // Fills the pending byte with the top free bits of the field.
    buffer[0] |= (byte)(value >> (rest & 63) & 0xFF >> (bitCount & 7));
    bitCount = 0;

    if (rest == 0)
    {
        stream.WriteByte(buffer[0]);
        buffer[0] = 0;
        return;
    }

    // Example: bitCount 3 and count 16 give rest 11 and one full byte (value>>3); two bytes are
    // written and the low 3 bits are left-aligned in buffer[0] with bitCount 3.
    int
    full = rest / 8;
    int
    index = 1;

    while (index <= full)
    {
        rest -= 8;
        buffer[index] = (byte)(value >> (rest & 63));
        index++;
    }

    stream.Write(buffer, 0, index);

    bitCount = rest % 8;
    value <<= (8 - bitCount & 63);

    if (bitCount > 0)
    {
        buffer[0] = (byte)value;
    }
    else
    {
        buffer[0] = 0;
    }
}
    }
}
