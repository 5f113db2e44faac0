/*
 * Wraps a Stream and writes raw bytes and integers to it, most significant byte first, and also
 * reads and sets its position. Writes go straight to the stream with no buffering here. bblcgq
 * ends the wrapper's use of the stream, and any later write then throws NullReferenceException.
 */
namespace DrabeRelCode.Extensions;

using System.IO;

internal class kytddx {

    public kytddx(Stream Stream) {
        this.Stream = Stream;
    }

    private Stream Stream;

    internal Stream yhqgvn => Stream;

    public void bblcgp() {
        bblcgq(true);
    }

    /// <summary>
    /// With Dispose false the stream is only detached and left open for its owner, and the field is
    /// cleared either way.
    /// </summary>
    public void bblcgq(bool Dispose) {
        if(Stream != null && Dispose) {
            Stream.Close();
            Stream.Dispose();
        }

        Stream = null;
    }

    public void bblcgr(byte[] Bytes) {
        Stream.Write(Bytes, 0, Bytes.Length);
    }

    public void bblcgs(byte[] Bytes, int Index, int Count) {
        Stream.Write(Bytes, Index, Count);
    }

    public void bblcgt(byte Byte) {
        Stream.WriteByte(Byte);
    }

    public void bblcgu(int Int8) {
        Stream.WriteByte((byte)Int8);
    }

    /// <summary>
    /// Big-endian: 0x01020304 is written as the bytes 01, 02, 03, 04, each taken from the low eight
    /// bits after the shift.
    /// </summary>
    public void bblcgv(int Int32) {
        Stream.WriteByte((byte)(Int32 >> 24));
        Stream.WriteByte((byte)(Int32 >> 16));
        Stream.WriteByte((byte)(Int32 >> 8));
        Stream.WriteByte((byte)Int32);
    }

    public void bblcgw(short Int16) {
        Stream.WriteByte((byte)(Int16 >> 8));
        Stream.WriteByte((byte)Int16);
    }

    /// <summary>
    /// Keeps only the low 16 bits, so 0x12345 is written as 23 45.
    /// </summary>
    public void bblcgx(int Int16) {
        bblcgw((short)Int16);
    }

    public void bblcgy(uint Int32) {
        Stream.WriteByte((byte)(Int32 >> 24));
        Stream.WriteByte((byte)(Int32 >> 16));
        Stream.WriteByte((byte)(Int32 >> 8));
        Stream.WriteByte((byte)Int32);
    }

    public void bblcgz(ushort UInt16) {
        Stream.WriteByte((byte)(UInt16 >> 8));
        Stream.WriteByte((byte)UInt16);
    }

    public void bblcha(int UInt16) {
        bblcgz((ushort)UInt16);
    }

    /// <summary>
    /// The 64-bit position is cast to int, so offsets beyond int range do not round-trip.
    /// </summary>
    public int yhqgvo {
        get { return (int)Stream.Position; }
        set { Stream.Position = value; }
    }
}
