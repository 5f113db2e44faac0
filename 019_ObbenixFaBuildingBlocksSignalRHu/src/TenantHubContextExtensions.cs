using Microsoft.AspNetCore.SignalR;
using Obbenix.Fa.BuildingBlocks.Application.Hubs;

namespace Obbenix.Fa.BuildingBlocks.SignalR.Hubs;

/// <summary>
///     Server-side helper used by background jobs, integration event handlers, and other publishers
///     to push messages to a single tenant's subscribers over a tenant-scoped hub.
/// </summary>
public static class TenantHubContextExtensions
{
    /// <summary>
    ///     Sends <paramref name="method" /> with <paramref name="payload" /> to every connection
    ///     that has joined the tenant's group.
    /// </summary>
    public static Task NotifyTenantAsync<THub>(
        this IHubContext<THub> hubContext,
        Guid tenantId,
        string method,
        object? payload,
        CancellationToken cancellationToken)
        where THub : Hub
    {
        // The group name comes from TenantHubGroups.Name, the same helper the hub uses when
        // joining, so sender and subscribers agree. A tenant with no joined connections receives
        // nothing and no error is raised.
        return hubContext.Clients.Group(TenantHubGroups.Name(tenantId))
                         .SendAsync(method, payload!, cancellationToken);
    }
}
