/*
 * Holds at most one legacy net client for the lifetime of this factory instance. CreateNetClient
 * builds the client and initializes it for the current user and a tenant; GetCurrentNetClient
 * hands it out afterwards; Dispose releases it. Callers must create the client before asking for
 * the current one.
 */
using Microsoft.Extensions.Logging;
using System.Diagnostics;
using JalraRex;
using IxtaVik;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class NetClientFactory : INetClientFactory, IDisposable
{
    private TzNetClient? _netClient;
    private readonly IServer _server;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private ILogger _logger;

    public NetClientFactory(IServer server, IExecutionContextAccessor executionContextAccessor, ILogger logger)
    {
        _server = server;
        _executionContextAccessor = executionContextAccessor;
        _logger = logger;
    }

    public void Dispose()
    {
        _netClient?.Dispose();
    }

    /// <summary>
    /// Throws until CreateNetClient has assigned a client on this instance.
    /// </summary>
    public TzNetClient GetCurrentNetClient() => _netClient ?? throw new ApplicationException("INetClient has not been initialized. Your command must implement INetClientCommand");

    public async Task<TzNetClient> CreateNetClient(Guid id, Guid tenantId, CancellationToken cancellationToken)
    {
        // A repeat call is allowed only when the held client's ClientGUID equals the tenant id
        // passed in. Any other held client causes an exception.
        if (_netClient is not null && _netClient.ClientGUID != tenantId)
        {
            throw new ApplicationException($"Another INetClient had been initialized");
        }

        Stopwatch stopwatch = new();
        stopwatch.Start();
        _netClient = (TzNetClient)_server.CreateNetClient(id, _logger);
        await _netClient.InitForClient(_executionContextAccessor.UserId, tenantId, cancellationToken);
        stopwatch.Stop();

        _logger.LogDebug("CreateNetClient: User '{0}', Tenant '{1}', Ellapsed {2}ms", _executionContextAccessor.UserId, tenantId, stopwatch.ElapsedMilliseconds);

        return _netClient;
    }
}
