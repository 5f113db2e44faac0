/*
 * Resolves the TenantInfo for a tenant id asynchronously, with cancellation support.
 */
using System;
using System.Threading;
using System.Threading.Tasks;


namespace Obbenix.Fa.Vats.Application.Application.Interfaces;

public interface ITenantService
{
    public Task<TenantInfo> GetTenantInfo(Guid tenantId, CancellationToken cancellationToken);
}
