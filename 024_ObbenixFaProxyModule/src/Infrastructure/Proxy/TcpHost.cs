/*
 * Adapts TcpProxy to the generic host's IHost contract. StartAsync launches the proxy's listener
 * and accept loop without awaiting it. StopAsync cancels the proxy and waits until its monitor has
 * stopped the tracked connections and closed the listener, and Dispose does the same
 * synchronously. ListenPort and ListenAddress appear here only in log messages; the proxy takes
 * its address and ports from ProxySettings.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.Proxy.Module.Infrastructure.Recording;
using IxtaVik;

namespace Obbenix.Fa.Proxy.Module.Infrastructure.Proxy;

public class TcpHost : IHost
{
    private bool _isDisposed;
    private readonly TcpProxy _tcpProxy;
    public ILogger Logger { get; }
    public TcpProxySettings ProxySettings { get; }

    public ushort ListenPort { get; set; } = TzTypesSettings.ProxyPort;

    public string? ListenAddress { get; set; }
    public string? CertThumbprint { get; set; }

    public ushort ObbenixPort { get; set; } = TzTypesSettings.ServerPort;
    public ushort RestApiPort { get; set; } = TzTypesSettings.RestApiPort;

    public TcpHost(ILogger logger, TcpProxySettings proxySettings, ITrafficRecorder recorder)
    {
        Logger = logger;
        Logger.LogInformation("Initializing TCP Host with listen address {ListenAddress} and listen port {ListenPort}",
            ListenAddress ?? "Any",
            ListenPort);
        ProxySettings = proxySettings;
        _tcpProxy = new TcpProxy(logger, recorder);
    }

    /// <summary>
    /// No service container backs this host, so asking for one throws.
    /// </summary>
    public IServiceProvider Services => throw new NotSupportedException();

    public Task StartAsync(CancellationToken cancellationToken = default)
    {
        Logger.LogInformation("Starting TCP Host with listen address {ListenAddress} and listen port {ListenPort}",
            ListenAddress ?? "Any",
            ListenPort);
        // The proxy runs up to its first accept before this returns, so the listener is bound and
        // StopAsync can cancel it; the accept loop keeps running in the background.
        _ = _tcpProxy.Start(ProxySettings, cancellationToken);
        return Task.CompletedTask;
    }

    public async Task StopAsync(CancellationToken cancellationToken = default)
    {
        Logger.LogInformation("Stopping TCP Host with listen address {ListenAddress} and listen port {ListenPort}",
            ListenAddress ?? "Any",
            ListenPort);
        await _tcpProxy.Stop();
    }

    public void Dispose()
    {
        Logger.LogInformation("Disposing TCP Host with listen address {ListenAddress} and listen port {ListenPort}",
            ListenAddress ?? "Any",
            ListenPort);
        // The log line above runs on every call; the flag only prevents a second disposal of the
        // proxy.
        if (_isDisposed) return;
        _tcpProxy?.Dispose();
        _isDisposed = true;
    }
}
