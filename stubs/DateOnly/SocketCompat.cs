// Stand-in for Socket.ConnectAsync(string host, int port, CancellationToken) (.NET 5+), missing from
// .NET Framework 4.8: the connect is given up (the socket closed) when the token is cancelled.
using System.Threading;
using System.Threading.Tasks;

namespace System.Net.Sockets
{
    public static class SocketCompat
    {
        public static async Task ConnectAsync(this Socket socket, string host, int port, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            using (cancellationToken.Register(socket.Close))
            {
                try
                {
                    await Task.Factory.FromAsync(socket.BeginConnect, socket.EndConnect, host, port, null).ConfigureAwait(false);
                }
                catch (ObjectDisposedException) when (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException(cancellationToken);
                }
            }
        }
    }
}
