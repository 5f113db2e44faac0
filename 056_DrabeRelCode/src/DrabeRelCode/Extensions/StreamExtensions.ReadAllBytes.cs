/*
 * Reads the stream from its current position to the end, in 16 KB chunks, into a new array.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal static class StreamExtensions
    {
        internal static byte[] ReadAllBytes(this Stream stream)
        {
            byte[] buffer = new byte[16384];
            using (MemoryStream memory = new MemoryStream())
            {
                int read;
                // The loop ends only when Read returns 0. The stream is neither rewound nor
                // disposed here.
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    memory.Write(buffer, 0, read);
                }
                return memory.ToArray();
            }
        }
    }
}
