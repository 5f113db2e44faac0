/*
 * SignalR hub for VAT, inheriting tenant-scoped behaviour and handing the authorizer to its base.
 */
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.SignalR.Hubs;

namespace Obbenix.Fa.Vats.Application.Application.Common;

public class VatHub : TenantScopedHub
{
    public VatHub(ITenantAccessAuthorizer authorizer) : base(authorizer)
    {
    }
}
