/*
 * Reads a stream fully into a byte array, or lazily as text lines.
 */
using System.Runtime.CompilerServices;

namespace Obbenix.Fa.Client.Framework.Framework.Helpers;
public static class StreamExtention
{

    public static byte[] ToByteArray(this Stream @this)
    {
        using var ms = new MemoryStream();
        // Copies from the stream's current position to its end, so bytes already read are left
        // out.
        @this.CopyTo(ms);
        return ms.ToArray();
    }

    public static async Task<byte[]> ReadAllBytesAsync(this Stream stream, CancellationToken ct)
    {
        // MemoryStream.ToArray returns the whole buffer whatever the position. Other streams copy
        // only from the current position, so results can differ for a partly read stream.
        if (stream is MemoryStream ms)
            return ms.ToArray();

        using var m = new MemoryStream();
        await stream.CopyToAsync(m, ct);
        return m.ToArray();
    }

    public static async IAsyncEnumerable<string> ReadAllLinesAsync(
        this Stream stream,
        [EnumeratorCancellation] CancellationToken ct = default)
    {
        // The reader disposes the stream when enumeration ends, because it was created without
        // leaveOpen.
        using var sr = new StreamReader(stream);
        string? line;
        while ((line = await sr.ReadLineAsync(ct)) is not null)
        {
            yield return line;
        }
    }

}
