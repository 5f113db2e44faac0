using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.SignalR;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Hubs;

namespace Obbenix.Fa.BuildingBlocks.SignalR.Hubs;

/// <summary>
///     Base SignalR hub that scopes each connection to a single tenant group.
///     The tenant id is read from the query string or a request header at connect time,
///     or supplied later through <see cref="SwitchTenant" />.
/// </summary>
[Authorize]
public abstract class TenantScopedHub : Hub
{
    /// <summary>
    ///     Query-string key the hub reads first for the tenant id.
    /// </summary>
    public const string TenantQueryKey = "tenantId";
    /// <summary>
    ///     Header the client may use to convey the tenant id. Used when the query-string value is missing.
    /// </summary>
    public const string TenantHeaderKey = "Tenant-Id";

    /// <summary>
    /// Per-connection key in Context.Items holding the group this connection last joined, so a
    /// later switch knows which group to leave.
    /// </summary>
    private const string CurrentTenantGroupKey = "__tenantGroup";
    private readonly ITenantAccessAuthorizer _authorizer;

    protected TenantScopedHub(ITenantAccessAuthorizer authorizer)
    {
        _authorizer = authorizer;
    }

    /// <summary>
    ///     Reads the tenant id the client asked to connect to, from the query string first and the
    ///     header second. Optional: when absent the hub still allows the connection but no tenant
    ///     group is joined yet - the client is expected to invoke <see cref="SwitchTenant" /> on its own.
    /// </summary>
    protected virtual string? ConnectTenantId
    {
        get
        {
            var http = Context.GetHttpContext();

            if (http is null)
                return null;

            var query = http.Request.Query[TenantQueryKey].ToString();

            if (!String.IsNullOrEmpty(query))
                return query;

            var header = http.Request.Headers[TenantHeaderKey].ToString();

            return String.IsNullOrEmpty(header) ? null : header;
        }
    }

    public override async Task OnConnectedAsync()
    {
        // A missing, empty or malformed tenant id all fail to parse and take the same path: the
        // connection stays open with no group.
        if (!Guid.TryParse(ConnectTenantId, out var tenantId))
        {
            // No tenant supplied at connect time. The client is expected to call SwitchTenant(...) later.
            await base.OnConnectedAsync();

            return;
        }

        var authorized = await TryAuthorizeAndJoin(tenantId);

        // A supplied tenant the user cannot access closes the connection, whereas an absent tenant
        // keeps it open.
        if (!authorized)
            Context.Abort();
    }

    /// <summary>
    ///     Moves the connection to a different tenant group after checking the user's access to it.
    /// </summary>
    public async Task SwitchTenant(Guid tenantId)
    {
        var authorized = await TryAuthorizeAndJoin(tenantId);

        // Unlike connect, a denied switch keeps the connection and any group it already joined;
        // the caller sees the HubException.
        if (!authorized)
            throw new HubException("Not authorized for the requested tenant.");
    }

    private async Task<bool> TryAuthorizeAndJoin(Guid tenantId)
    {
        var userId = Context.User?.FindFirstValue(ClaimTypes.NameIdentifier);

        // Without a name-identifier claim the access check cannot run, so the request is denied
        // before calling the authorizer.
        if (String.IsNullOrEmpty(userId))
            return false;

        var hasAccess = await _authorizer.HasTenantAccess(userId, tenantId, Context.ConnectionAborted);

        if (!hasAccess)
            return false;

        // Leave any previous tenant group so a single connection cannot receive from multiple tenants.
        if (Context.Items.TryGetValue(CurrentTenantGroupKey, out var previous) &&
            previous is string previousGroup)
            await Groups.RemoveFromGroupAsync(Context.ConnectionId, previousGroup, Context.ConnectionAborted);

        var group = TenantHubGroups.Name(tenantId);

        // Joining happens after leaving the old group, so the connection never belongs to two
        // tenants at once.
        await Groups.AddToGroupAsync(Context.ConnectionId, group, Context.ConnectionAborted);

        // Recorded only after a successful join, so a failed add leaves the previous value in
        // place.
        Context.Items[CurrentTenantGroupKey] = group;

        return true;
    }
}
