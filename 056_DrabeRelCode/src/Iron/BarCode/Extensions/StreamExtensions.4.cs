/*
 * Copies a stream from its current position to the end in 16 KB reads and returns the bytes,
 * leaving the stream open.
 */
using System.IO;

namespace Iron.BarCode.Extensions;

internal static class StreamExtensions
{
    internal static byte[] ReadAllBytes(this Stream stream)
    {
        byte[] buffer = new byte[16384];
        using MemoryStream memoryStream = new MemoryStream();
        int count;
        while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
        {
            memoryStream.Write(buffer, 0, count);
        }
        return memoryStream.ToArray();
    }
}
