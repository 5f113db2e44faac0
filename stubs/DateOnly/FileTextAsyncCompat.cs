// Stand-in for File.ReadAllTextAsync and File.WriteAllTextAsync with an encoding (.NET Core 2.0),
// missing from .NET Framework 4.8: the whole text is read or written asynchronously.
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace System.IO
{
    public static class FileTextAsyncCompat
    {
        extension(File)
        {
            public static async Task<string> ReadAllTextAsync(string path, Encoding encoding, CancellationToken cancellationToken = default)
            {
                using var reader = new StreamReader(path, encoding, true);
                cancellationToken.ThrowIfCancellationRequested();
                return await reader.ReadToEndAsync().ConfigureAwait(false);
            }

            public static async Task WriteAllTextAsync(string path, string contents, Encoding encoding, CancellationToken cancellationToken = default)
            {
                using var writer = new StreamWriter(path, false, encoding);
                cancellationToken.ThrowIfCancellationRequested();
                await writer.WriteAsync(contents).ConfigureAwait(false);
            }
        }
    }
}
