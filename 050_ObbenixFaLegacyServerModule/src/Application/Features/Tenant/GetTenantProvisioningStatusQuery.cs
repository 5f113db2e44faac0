/*
 * A query carrying the id of the tenant whose provisioning status is requested. The constructor
 * sets TenantId directly.
 */
using System;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

public record GetTenantProvisioningStatusQuery : QueryBase<TenantProvisioningStatusDto>
{
    public GetTenantProvisioningStatusQuery(Guid tenantId)
    {
        TenantId = tenantId;
    }

    public Guid TenantId { get; init; }
}
