using Obbenix.Fa.Client.Framework.Framework.Dto;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Client.Services;

/// <summary>The tenants the session can open: the clients the server sent the logged-in user.</summary>
internal class TenantService : ITenantService
{
    private readonly ObbenixManager _manager;

    internal TenantService(ObbenixManager manager)
    {
        _manager = manager;
    }

    /// <summary>
    /// No server call is made: the clients the query manager already holds are mapped, so the task
    /// is completed at once. The token is not consulted. Zip and city come from the client filter
    /// values, trimmed.
    /// </summary>
    public Task<IReadOnlyList<Tenant>> GetTenants(CancellationToken cancellationToken = default)
    {
        IReadOnlyList<Tenant> tenants = _manager.QueryManager.Clients
            .Select(client => new Tenant(client.GUID,
                                         client.Code,
                                         client.Name,
                                         client[TzClientFilter.zip].StringTrimValue,
                                         client[TzClientFilter.city].StringTrimValue))
            .ToList();
        return Task.FromResult(tenants);
    }
}
