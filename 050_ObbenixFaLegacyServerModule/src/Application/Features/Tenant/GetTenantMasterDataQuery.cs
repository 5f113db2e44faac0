/*
 * A query message that carries a tenant id and is answered with that tenant's MasterDataResult.
 */
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

public record GetTenantMasterDataQuery : TenantQueryBase<MasterDataResult>
{
    public GetTenantMasterDataQuery(Guid tenantId) : base(tenantId)
    {
    }
}
