/*
 * Reads a stream from its current position to its end and returns the bytes as a new array.
 */
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class StreamExtensions
    {
        internal static byte[] ReadAllBytes(this System.IO.Stream stream)
        {
            byte[] buffer = new byte[16384];
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                int read;
                // Copies in 16 KB chunks until Read returns 0, which marks the end of the stream.
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }
    }
}
