/*
 * Reads a stream from its current position to its end in 4096-byte chunks into a new byte array,
 * leaving the input open and positioned at its end.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal static class StreamExtensions
    {
        internal static byte[] ToByteArray(this Stream input)
        {
            var buffer = new byte[4096];
            var ms = new MemoryStream();
            using (ms)
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }
    }
}
