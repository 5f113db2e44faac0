/*
 * Listens on the configured address and port and hands each accepted client to a TcpConnection,
 * which relays it to loopback backends on the server or REST API port. Start runs two loops on one
 * linked token: an accept loop, and a monitor task. Once a second, the monitor stops connections
 * idle past OperationTimeout; when cancelled, it stops the rest and closes the listener.
 * Connections enter the shared ConcurrentBag through the callback passed to TcpConnection.Run.
 * Stop cancels the token and awaits the completion source that the monitor sets as its final step.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;

using Microsoft.Extensions.Logging;
using Obbenix.Fa.Proxy.Module.Infrastructure.Recording;

namespace Obbenix.Fa.Proxy.Module.Infrastructure.Proxy;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Tells CopyToAsync which byte counter to add to and whether to feed the recorder; Unknown counts
/// nothing.
/// </summary>
internal enum DirectionEnum
{
    Unknown,
    Forward,
    Responding
}

internal interface IProxy
{
    Task Start(TcpProxySettings settings, CancellationToken token = default);
}

public class TcpProxy : IProxy, IDisposable
{
    /// <summary>
    /// Set by each Start and cleared by Stop, so a second Stop finds it null and only awaits the
    /// listener task.
    /// </summary>
    private CancellationTokenSource? _cancellationTokenSource;
    /// <summary>
    /// Completed by the monitor's cleanup. It stays null if Start fails before the listener is up,
    /// and then Stop does not wait.
    /// </summary>
    private TaskCompletionSource<bool>? _tcsListener;
    public ILogger Logger { get; }
    private readonly ITrafficRecorder _recorder;

    public int ConnectionTimeout { get; set; } = (int)TimeSpan.FromSeconds(15).TotalMilliseconds;

    /// <summary>
    /// Idle limit used by the monitor: 15 minutes, which is 900,000 ms.
    /// </summary>
    public int OperationTimeout { get; set; } = (int)TimeSpan.FromMinutes(15).TotalMilliseconds;

    public TcpProxy(ILogger logger, ITrafficRecorder recorder)
    {
        Logger = logger;
        _recorder = recorder;
        Logger.LogInformation(
            "TCP Proxy initialized with connection timeout of {ConnectionTimeout} ms, operation timeout of {OperationTimeout} ms",
            ConnectionTimeout, OperationTimeout);
    }

    // Simple entry point
    public async Task Start(TcpProxySettings settings, CancellationToken token = default)
    {
        Logger.LogInformation("Starting TCP Proxy on port {Port}", settings.ProxyListenPort);
        try
        {
            _cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(token);
            var cancellationToken = _cancellationTokenSource.Token;
            var connections = new ConcurrentBag<TcpConnection>();
            // A null or empty address binds all IPv4 interfaces. A malformed one makes Parse throw
            // into the outer catch, which logs the error and lets Start finish.
            var listenAddress = string.IsNullOrEmpty(settings.ProxyListenAddress)
                ? IPAddress.Any
                : IPAddress.Parse(settings.ProxyListenAddress);
            var localServer = new TcpListener(new IPEndPoint(listenAddress, settings.ProxyListenPort));
            localServer.Start();
            _tcsListener = new TaskCompletionSource<bool>();

            Logger.LogInformation("TCP Proxy started...");

            _ = Task.Factory.StartNew(async () =>
                {
                    try
                    {
                        Logger.LogInformation("TCP Proxy monitoring task started");
                        while (true)
                        {
                            // On cancellation the delay throws, which leads straight into the
                            // finally cleanup.
                            await Task.Delay(TimeSpan.FromSeconds(1),
                                cancellationToken).ConfigureAwait(false);

                            if (cancellationToken.IsCancellationRequested)
                            {
                                return;
                            }

                            // A bag cannot remove a chosen item, so it is drained and live
                            // connections are put back; stopped ones are simply not re-added.
                            // Connections registered during the drain may be taken and checked in
                            // the same pass.
                            var stale = new List<TcpConnection>(connections.Count);
                            while (connections.TryTake(out var c)) stale.Add(c);

                            foreach (var conn in stale)
                            {
                                // Example: with LastActivity at 1,000,000 and the 900,000 ms
                                // default, the connection is stopped once TickCount64 passes
                                // 1,900,000.
                                if ((conn.LastActivity + OperationTimeout) < Environment.TickCount64)
                                {
                                    try
                                    {
                                        conn.Stop();
                                    }
                                    catch (Exception stopEx)
                                    {
                                        Logger.LogError(stopEx,
                                            "An exception occurred while stopping idle connection in TcpProxy monitoring task");
                                    }
                                }
                                else
                                {
                                    connections.Add(conn);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            Console.WriteLine(e);
                            Logger.LogInformation("TCP Proxy monitoring task cancelled");
                            return;
                        }

                        Logger.LogError(e, "An exception occurred in TcpProxy monitoring task");
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine($"An exception occurred in TcpProxy monitoring task: {e}");
                        Console.ResetColor();
                    }
                    finally
                    {
                        try
                        {
                            // Stops whatever is in the bag at cancellation. Stopping the listener
                            // afterwards also ends a pending accept.
                            foreach (var conn in connections)
                            {
                                try
                                {
                                    conn.Stop();
                                }
                                catch (Exception stopEx)
                                {
                                    Logger.LogError(stopEx,
                                        "An exception occurred while stopping connection in TcpProxy monitoring task");
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.WriteLine($"Failed to stop connection: {stopEx}");
                                    Console.ResetColor();
                                }
                            }

                            localServer.Stop();
                            localServer.Dispose();
                        }
                        catch (Exception cleanupEx)
                        {
                            Logger.LogError(cleanupEx, "An exception occurred while cleaning up in TcpPro/xy monitoring task");
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.WriteLine($"An exception occurred while cleaning up in TcpProxy monitoring task: {cleanupEx}");
                            Console.ResetColor();
                        }
                        finally
                        {
                            // Signalled even if cleanup failed, so Stop's await can complete.
                            _tcsListener.SetResult(true);
                        }
                    }
                },
                cancellationToken);

            var loopBackIp = IPAddress.Parse("127.0.0.1");
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    // Cancellation surfaces here as OperationCanceledException, which ends both
                    // the loop and Start.
                    var client =
                        await localServer.AcceptTcpClientAsync(cancellationToken)
                            .ConfigureAwait(false);

                    Logger.LogInformation("Accepted new TCP connection from {RemoteEndPoint}", client.Client.RemoteEndPoint);
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    client.NoDelay = true;

                    // Run returns at once after starting its own task, so the loop goes straight
                    // back to accepting. connections.Add is the callback that puts the connection
                    // under idle monitoring once it has sent data.
                    var conn = new TcpConnection(client, settings, _recorder);

                    var obbenixEndpoint = new IPEndPoint(loopBackIp, settings.ServerPort);
                    var restApiEndpoint = new IPEndPoint(loopBackIp, settings.RestApiPort);

                    Logger.LogInformation("Starting TCP connection to Obbenix server at {ObbenixEndPoint} and REST API at {RestEndPoint}", obbenixEndpoint, restApiEndpoint);
                    conn.Run(obbenixEndpoint, restApiEndpoint, connections.Add, settings.CertThumbprint, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    Logger.LogInformation("TCP Proxy accepting task cancelled");
                    return;
                }
                catch (Exception e)
                {
                    Logger.LogError(e, "An exception occurred while accepting TCP connections");
                    // Pauses 100 ms after an accept failure so that a persistent error does not
                    // spin the loop.
                    Thread.Sleep(100);
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine(e);
                    Console.ResetColor();
                }
            }
        }
        catch (Exception e)
        {
            // Errors raised after the caller cancelled are treated as shutdown; anything else is
            // logged as a start failure.
            if (token.IsCancellationRequested)
            {
                Console.WriteLine(e);
                Logger.LogInformation("TCP Proxy start task cancelled");
                return;
            }

            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(e);
            Logger.LogError(e, "An exception occurred while starting TcpProxy");
            Console.ResetColor();
        }
    }

    /// <summary>
    /// Cancels the accept loop and the monitor, then awaits the monitor's completion, by which
    /// point the bag's connections have been stopped and the listener closed.
    /// </summary>
    public async Task Stop()
    {
        Logger.LogInformation("Stopping TCP Proxy");
        if (_cancellationTokenSource is not null)
        {
            try
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
            }
            catch (Exception e)
            {
                Logger.LogError(e, "An exception occurred while stopping TcpProxy");
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine($"An exception occurred while closing TcpConnection : {e}");
                Console.ResetColor();
            }
            finally
            {
                _cancellationTokenSource = null;
            }
        }

        if (_tcsListener is not null) await _tcsListener.Task;
    }

    /// <summary>
    /// Blocks the calling thread until Stop finishes, and logs any failure instead of throwing it.
    /// </summary>
    public void Dispose()
    {
        Logger.LogInformation("Disposing TCP Proxy");
        try
        {
            Stop().GetAwaiter().GetResult();
        }
        catch (Exception ex)
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine($"An exception occurred while disposing TcpProxy : {ex}");
            Logger.LogError(ex, "Disposing TcpProxy");
            Console.ResetColor();
        }
    }
}
