// Stand-in for the stream and reader members with a CancellationToken (.NET Core 2.1 to .NET 7)
// and Stream.DisposeAsync, missing from .NET Framework 4.8; each hands on to the 4.8 member.
using System.Threading;
using System.Threading.Tasks;

namespace System.IO
{
    public static class StreamCompat
    {
        public static Task CopyToAsync(this Stream source, Stream destination, CancellationToken cancellationToken) =>
            source.CopyToAsync(destination, 81920, cancellationToken);

        public static Task DisposeAsync(this Stream stream)
        {
            stream.Dispose();
            return Task.CompletedTask;
        }

        public static Task<string> ReadLineAsync(this TextReader reader, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return reader.ReadLineAsync();
        }

        public static Task WriteLineAsync(this TextWriter writer, ReadOnlyMemory<char> line, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return writer.WriteLineAsync(line.ToString());
        }
    }
}
