/*
 * Checks whether data starts with a TIFF header by reading its first four bytes. Those must be two
 * equal byte-order bytes, both 0x49 or both 0x4d, followed by the 16-bit value 42 in that byte
 * order. The byte-array overload wraps the data in a MemoryStream. The stream overload seeks to
 * the start first and resets Position to 0 in a finally block once the check ends.
 */
using System.IO;
#nullable enable
namespace Iron.BarCode.Extensions;
/// <summary>
/// Detects whether data starts with a TIFF header.
/// </summary>
internal static class TiffFormatDetector
{
    private const int IfdEntrySize = 12;
    private const int ByteOrderMarkLength = 2;
    private const int HeaderLength = 8;
    private const byte LittleEndianMarker = 0x49;
    private const byte BigEndianMarker = 0x4d;
    private const ushort MagicNumber = 42;
    internal static bool IsTiff(byte[] data)
    {
        return IsTiff(new MemoryStream(data));
    }
    internal static bool IsTiff(Stream stream)
    {
        try
        {
            stream.Seek(0, SeekOrigin.Begin);
            // Data shorter than the eight-byte header is rejected before any read, even though
            // only four bytes are examined.
            if (stream.Length < HeaderLength)
            {
                return false;
            }
            byte[] byteOrder = new byte[ByteOrderMarkLength];
            stream.Read(byteOrder, 0, byteOrder.Length);
            // Example: 49 49 passes as little-endian and 4D 4D as big-endian, while 49 4D fails
            // because the two bytes differ.
            if (byteOrder[0] != byteOrder[1] || byteOrder[0] != LittleEndianMarker && byteOrder[0] != BigEndianMarker)
            {
                return false;
            }
            bool isLittleEndian = byteOrder[0] == LittleEndianMarker;
            if (ReadUInt16(stream, isLittleEndian) != MagicNumber)
            {
                return false;
            }
            return true;
        }
        finally
        {
            // Leaves the stream at its start whether the check returns true or false, so callers
            // can read the same stream again without seeking.
            stream.Position = 0;
        }
    }
    private static ushort ReadUInt16(Stream stream, bool isLittleEndian)
    {
        byte[] buffer = new byte[2];
        stream.Read(buffer, 0, buffer.Length);
        return ToUInt16(isLittleEndian, buffer[0], buffer[1]);
    }
    /// <summary>
    /// Example: bytes 2A 00 give 42 when little-endian, since 0x00 &lt;&lt; 8 | 0x2A is 42, but
    /// 0x2A00 (10752) when big-endian, so the magic check fails.
    /// </summary>
    private static ushort ToUInt16(bool isLittleEndian, byte first, byte second)
    {
        if (isLittleEndian)
        {
            return (ushort) (second << 8 | first);
        }
        return (ushort) (first << 8 | second);
    }
}
