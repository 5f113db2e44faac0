#pragma warning disable CS1591

using System.IO;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Provides extension methods for Stream objects.
    /// </summary>
    /// <remarks>Reads the remaining content of a stream synchronously into a byte array.</remarks>
    internal static class StreamExtensions
    {
        /// <summary>
        /// Reads from the stream's current position until Read reports no more bytes. The stream is
        /// neither rewound nor disposed, so the result holds only the bytes that remained.
        /// </summary>
        internal static byte[] ReadAllBytes(this Stream stream)
        {
            var buffer = new byte[cntiik.hvdwhi(12)];
            using (var memoryStream = new MemoryStream())
            {
                int bytesRead;
                while ((bytesRead = stream.Read(buffer, cntiik.hvdwhi(1), buffer.Length)) > cntiik.hvdwhi(1))
                {
                    memoryStream.Write(buffer, cntiik.hvdwhi(1), bytesRead);
                }

                return memoryStream.ToArray();
            }
        }
    }
}
