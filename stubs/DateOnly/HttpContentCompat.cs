// Stand-in for the HttpContent read and copy overloads that take a CancellationToken (.NET 5+),
// missing from .NET Framework 4.8; the token is checked before the read starts.
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace System.Net.Http
{
    public static class HttpContentCompat
    {
        extension(HttpContent content)
        {
            public Task<string> ReadAsStringAsync(CancellationToken cancellationToken)
            {
                cancellationToken.ThrowIfCancellationRequested();
                return content.ReadAsStringAsync();
            }

            public Task<Stream> ReadAsStreamAsync(CancellationToken cancellationToken)
            {
                cancellationToken.ThrowIfCancellationRequested();
                return content.ReadAsStreamAsync();
            }

            public Task CopyToAsync(Stream stream, CancellationToken cancellationToken)
            {
                cancellationToken.ThrowIfCancellationRequested();
                return content.CopyToAsync(stream);
            }
        }
    }
}
