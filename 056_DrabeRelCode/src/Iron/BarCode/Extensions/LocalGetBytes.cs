using System.IO;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Extension helpers that read a stream into memory as a byte array.
/// </summary>
internal static class LocalGetBytes
{
    /// <summary>
    /// Reads the stream into a byte array.
    /// </summary>
    /// <param name="stream">The source stream.</param>
    /// <returns>The bytes read from the stream.</returns>
    internal static byte[] ToByteArray(this Stream stream)
    {
        var buffer = new byte[4096];
        using (var ms = new MemoryStream())
        {
            while (true)
            {
                // A read of zero bytes marks the end of the stream; only that ends the loop, so a
                // stream that blocks or never ends keeps this call waiting.
                int r = stream.Read(buffer, 0, buffer.Length);
                if (r > 0)
                {
                    ms.Write(buffer, 0, r);
                    continue;
                }

                // The buffer is sized to the bytes actually read, so an empty stream gives an
                // empty array.
                return ms.ToArray();
            }
        }
    }
}
