/*
 * Sniffs the first bytes a client sends, picks the Obbenix or REST backend from them, opens a
 * second socket to that backend and pumps bytes both ways until one side ends. Run does all of
 * this on a background task, so it returns at once. Stop, called by the owner or by the proxy's
 * idle monitor, cancels the linked token, and the token's registration closes both streams so that
 * pending reads unblock. The two CopyToAsync loops share LastActivity and the byte counters. Only
 * the client-to-server loop feeds client bytes into the frame reader, which turns Obbenix traffic
 * into recorder entries.
 */
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Obbenix.Fa.Proxy.Module.Infrastructure.Proxy;

using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using IxtaVik;

using Obbenix.Fa.Proxy.Module.Infrastructure.Recording;

/// <summary>
/// Relays one accepted client to either the Obbenix server or the REST endpoint, chosen from the
/// first bytes the client sends. Dispose only cancels; sockets are closed by the cleanup inside
/// Run.
/// </summary>
public class TcpConnection : IDisposable
{
    /// <summary>
    /// Set once both streams are open; Run waits only until the first of the two finishes.
    /// </summary>
    private Task? _forwardTask;
    private Task? _respondTask;
    private readonly TcpClient _localServerConnection;
    /// <summary>
    /// Cancelled by Stop together with the run token; it reaches the copy loops only through a
    /// linked source.
    /// </summary>
    private CancellationTokenSource _copyCts = new();
    private IPEndPoint? _remoteEndpoint;
    private readonly TcpClient _forwardClient;
    /// <summary>
    /// Both totals are updated with Interlocked from the copy loops. The responded total is read by
    /// FeedRecorder on the forward loop, so each entry carries the count at the moment its frame
    /// completed.
    /// </summary>
    private long _totalBytesForwarded;
    private long _totalBytesResponded;
    /// <summary>
    /// Linked to the caller's token in Run. Whichever of Stop or Run's cleanup comes first takes it
    /// with Interlocked.Exchange, so it is disposed once.
    /// </summary>
    private CancellationTokenSource? _cancellationTokenSource;
    public bool IsObbenixConnection { get; private set; }
    /// <summary>
    /// Milliseconds from Environment.TickCount64, starting at construction and refreshed whenever a
    /// copy loop reads data; the proxy's monitor compares it against its idle timeout.
    /// </summary>
    public long LastActivity { get; private set; } = Environment.TickCount64;

    public TcpProxySettings Settings { get; }

    // Unique id assigned to each Obbenix connection.
    private static long s_nextLegacyConnectionId;
    private readonly ITrafficRecorder _recorder;
    /// <summary>
    /// Created only for Obbenix connections that have a recorder. The reader drops to null if
    /// feeding it throws, which turns recording off for this connection alone.
    /// </summary>
    private LegacyFrameReader? _frameReader;
    private List<LegacyFrame>? _completedFrames;
    private string? _legacyConnectionId;

    /// <summary>
    /// The backend leg is an IPv4 socket with Nagle disabled; it is connected only after Run has
    /// chosen the backend.
    /// </summary>
    public TcpConnection(TcpClient localServerConnection, TcpProxySettings settings,
        ITrafficRecorder recorder)
    {
        _recorder = recorder;
        _localServerConnection = localServerConnection;
        _forwardClient = new TcpClient(AddressFamily.InterNetwork)
        {
            NoDelay = true
        };
        Settings = settings;
    }

    public void Run(IPEndPoint obbenixEndpoint, IPEndPoint restEndpoint, Action<TcpConnection> callback,
        string? certThumbprint, CancellationToken token = default)
    {
        _cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(token);
        var cancellationToken = _cancellationTokenSource.Token;

        _ = Task.Factory.StartNew(async () =>
            {
                using (_localServerConnection)
                {
                    try
                    {
                        // Rent(0) yields an empty array, so this read completes once the client
                        // has data but consumes none of it. Available then reports how much is
                        // buffered, and zero ends the connection before it is ever registered.
                        var buffer = ArrayPool<byte>.Shared.Rent(0);
                        var inStream = _localServerConnection.GetStream();

                        await inStream.ReadAsync(buffer,
                                cancellationToken)
                            .ConfigureAwait(false); //Little trick to make rent the array for only, the minimum of data needed

                        var readyToRead = _localServerConnection.Available;

                        if (readyToRead == 0)
                        {
                            return;
                        }

                        // Registers the connection with the owner only now that it has sent data,
                        // so idle monitoring covers only connections that got past the first read.
                        callback(this);

                        buffer = ArrayPool<byte>.Shared.Rent(readyToRead);
                        var readBytes = await inStream.ReadAsync(buffer.AsMemory(0, readyToRead),
                                cancellationToken)
                            .ConfigureAwait(false); // Read the initial header bytes

                        // A TLS ClientHello ("16 03 01") is never a Obbenix header.
                        if (readBytes >= 3
                            && buffer[0] == 0x16
                            && buffer[1] == 0x03
                            && buffer[2] == 0x01)
                        {
                            this.IsObbenixConnection = false;
                        }
                        else
                        {
                            this.IsObbenixConnection = TzQuery.IsObbenixHeader(buffer);
                        }

                        // Checked before connecting so that a cancelled connection never opens a
                        // backend socket.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            return;
                        }

                        // Everything not recognised as Obbenix, including TLS, goes to the REST
                        // endpoint.
                        _remoteEndpoint = this.IsObbenixConnection ? obbenixEndpoint : restEndpoint;

                        // Ids come from a process-wide counter, so the first recorded connection
                        // becomes legacy-1 and the next legacy-2. The header bytes already read
                        // are fed first so that the frame reader sees the stream from its start.
                        if (this.IsObbenixConnection && _recorder is not null)
                        {
                            _frameReader = new LegacyFrameReader(67108864L);
                            _completedFrames = new List<LegacyFrame>();
                            _legacyConnectionId = "legacy-" + Interlocked.Increment(ref s_nextLegacyConnectionId);
                            FeedRecorder(buffer.AsSpan(0, readBytes));
                        }

                        // The finally below also disposes this client, which covers the early
                        // returns that never reach this block.
                        using (_forwardClient)
                        {
                            await _forwardClient.ConnectAsync(_remoteEndpoint.Address, _remoteEndpoint.Port,
                                cancellationToken).ConfigureAwait(false);


                            using (var outStream = _forwardClient.GetStream())
                            using (var inLocalStream = _localServerConnection.GetStream())
                            {
                                // Closing both streams on cancellation is what interrupts reads
                                // that are blocked inside the copy loops.
                                using var ctReg = cancellationToken.Register(() =>
                                {
                                    outStream.Close();
                                    inLocalStream.Close();
                                }, true);

                                //Sending the data already read to the forwarded connection

                                if (readBytes > 0)
                                {
                                    // The sniffed bytes were already consumed from the client, so
                                    // they must be replayed to the backend before copying starts,
                                    // or the backend would never see the header.
                                    await outStream.WriteAsync(buffer.AsMemory(0, readBytes), cancellationToken)
                                        .ConfigureAwait(false);
                                    await outStream.FlushAsync().ConfigureAwait(false);
                                }


                                // Returned only after the write, because the pooled array backs
                                // the span that was just sent.
                                ArrayPool<byte>.Shared.Return(buffer); //Return initial buffer

                                var copyLinkedCts =
                                    CancellationTokenSource.CreateLinkedTokenSource(_copyCts.Token);
                                _forwardTask = CopyToAsync("client->server", inLocalStream, outStream,
                                    direction: DirectionEnum.Forward, cancellationToken: copyLinkedCts.Token);
                                _respondTask = CopyToAsync("server->client", outStream, inLocalStream,
                                    direction: DirectionEnum.Responding, cancellationToken: copyLinkedCts.Token);

                                // When either direction ends, leaving the using blocks closes both
                                // streams. That makes the other loop's read or write fail, and the
                                // other loop stops.
                                await Task.WhenAny(_forwardTask, _respondTask)
                                    .ConfigureAwait(false);
                            }
                        }
                    }
                    catch (OperationCanceledException e)
                    {
                        return;
                    }
                    catch (Exception e)
                    {
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine($"An exception occurred during TCP stream : {e}");
                        Console.ResetColor();
                    }
                    finally
                    {
                        // The exchange with Stop ensures the source is disposed only once.
                        Interlocked.Exchange(ref _cancellationTokenSource, null)?.Dispose();
                        _forwardClient.Dispose();
                    }
                }
            },
            cancellationToken);
    }


    /// <summary>
    /// Repeated calls find the run source already null and skip it. The cancellation triggers the
    /// stream-closing registration in Run.
    /// </summary>
    public void Stop()
    {
        try
        {
            var cts = Interlocked.Exchange(ref _cancellationTokenSource, null);
            cts?.Cancel();
            cts?.Dispose();
            _copyCts?.Cancel();
            _copyCts?.Dispose();
        }
        catch (Exception e)
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine($"An exception occurred while closing TcpConnection : {e}");
            Console.ResetColor();
        }
    }

    /// <summary>
    /// Feeds client bytes to the frame reader, which fills _completedFrames with each frame those
    /// bytes complete. Each frame goes to the recorder with its bytes as Base64 when present, plus
    /// the server-to-client total so far. The list is cleared on every exit so no frame is recorded
    /// twice, and any failure disables the reader for the rest of the connection. The header feed
    /// runs before the copy loops start and only the forward loop calls this afterwards, so calls
    /// do not overlap.
    /// </summary>
    private void FeedRecorder(ReadOnlySpan<byte> clientBytes)
    {
        if (_frameReader is null) return;
        try
        {
            _frameReader.Feed(clientBytes, _recorder.IsRecording, _completedFrames!);
            foreach (var frame in _completedFrames!)
            {
                _recorder.Record(new LegacyTrafficEntry(
                    _legacyConnectionId!,
                    frame.Command,
                    frame.Length,
                    frame.Bytes is null ? null : Convert.ToBase64String(frame.Bytes),
                    frame.Status,
                    Interlocked.Read(ref _totalBytesResponded)));
            }
        }
        catch (Exception ex)
        {
            _frameReader = null;
            Console.WriteLine("Traffic recording stopped for " + _legacyConnectionId + ": " + ex.Message);
        }
        finally
        {
            _completedFrames!.Clear();
        }
    }

    /// <summary>
    /// Copies until the source returns 0 bytes, meaning its peer closed, or until cancellation.
    /// Write failures from cancellation, disposal or a socket error end the loop without throwing.
    /// Other read or write exceptions fault the returned task.
    /// </summary>
    private async Task CopyToAsync(string name, Stream source, Stream destination, int bufferSize = 81920,
        DirectionEnum direction = DirectionEnum.Unknown, CancellationToken cancellationToken = default)
    {
        // Rent the buffer once at start, return it on every exit path.
        var buffer = ArrayPool<byte>.Shared.Rent(bufferSize);
        try
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                var bytesRead = await source.ReadAsync(buffer, cancellationToken).ConfigureAwait(false);

                if (bytesRead == 0) break;

                // Set before the write, so a slow write still counts as activity.
                LastActivity = Environment.TickCount64;

                try
                {
                    await destination.WriteAsync(buffer.AsMemory(0, bytesRead), cancellationToken)
                        .ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (IOException ioEx) when (ioEx.InnerException is SocketException)
                {
                    return;
                }

                // Counters are added only after a successful write, so they count delivered bytes;
                // Unknown counts nothing.
                switch (direction)
                {
                    case DirectionEnum.Forward:
                        Interlocked.Add(ref _totalBytesForwarded, bytesRead);
                        break;
                    case DirectionEnum.Responding:
                        Interlocked.Add(ref _totalBytesResponded, bytesRead);
                        break;
                }

                // Only client-to-server bytes reach the recorder; responses show up solely through
                // _totalBytesResponded.
                if (direction == DirectionEnum.Forward)
                    FeedRecorder(new ReadOnlySpan<byte>(buffer, 0, bytesRead));
            }
        }
        catch (OperationCanceledException)
        {
            return;
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(buffer);
        }
    }

    /// <summary>
    /// Cancels without waiting; the sockets close when the background task in Run unwinds.
    /// </summary>
    public void Dispose()
    {
        this.Stop();
    }
}
