/*
 * Reads a single chunk from the client's network stream within a timeout and returns a new array
 * holding only the bytes received; any exception, including cancellation or timeout, is written to
 * the console in red and null is returned.
 */
using System.Net.Sockets;

// ReSharper disable once CheckNamespace
namespace Obbenix.Fa.Proxy.Module.Infrastructure.Proxy;

public static class TcpClientExtension
{
    public static async Task<byte[]> ReadAsync(this TcpClient tcpClient, int bufferSize, TimeSpan timeout, CancellationToken cancellationToken = default)
    {
        var buffer = new byte[bufferSize];

        // The read token fires on whichever comes first, the caller's token or the timeout.
        var timeoutCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        var timeoutCts = timeoutCancellationTokenSource.Token;
        timeoutCancellationTokenSource.CancelAfter(timeout);

        var networkStream = tcpClient.GetStream();
        // Only caller cancellation closes the stream; the timeout alone just cancels the read.
        using var _ = cancellationToken.Register(networkStream.Close, true);
        try
        {
            var read = await networkStream.ReadAsync(buffer, timeoutCts).ConfigureAwait(false);
            // A read of 0 (peer closed) yields an empty array; e.g. bufferSize 4096 and 100 bytes
            // read gives 100 bytes.
            var length = Math.Min(bufferSize, read);
            var buff = new byte[length];
            Array.Copy(buffer, 0, buff, 0, length);
            return buff;
        }
        catch (Exception ex)
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine($"ReadAsync exception: {ex}");
            Console.ResetColor();
            return null!;
        }
    }
}
