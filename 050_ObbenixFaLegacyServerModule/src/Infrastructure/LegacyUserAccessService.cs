/*
 * Decides whether a user login may access a tenant by asking the legacy server's SQL helper for a
 * matching user-client record. A net client and its SQL helper are created on the first check and
 * reused for later calls.
 */
using Microsoft.Extensions.Logging;
using JalraRex;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyUserAccessService : ITenantAccessAuthorizer
{
    private readonly IxtaVik.IServer _server;
    private TzNetClient? _netClient;

    public LegacyUserAccessService(IxtaVik.IServer server)
    {
        _server = server;
    }

    public Task<bool> HasTenantAccess(string userLogin, Guid tenantId, CancellationToken cancellationToken)
    {
        var netClient = _netClient ??= CreateNetClient();
        var userClient = netClient.sqlHelper.FindUserClient(userLogin, tenantId);
        // Access is granted exactly when a record is found. The lookup runs synchronously, and its
        // result is wrapped in a completed task.
        return Task.FromResult(userClient is not null);
    }

    private TzNetClient CreateNetClient()
    {
        TzNetClient tzNetClient = (TzNetClient)_server.CreateNetClient(null, (ILogger?)null);
        tzNetClient.CreateSqlHelper();
        return tzNetClient;
    }
}
