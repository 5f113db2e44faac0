/*
 * Contract that returns the TenantInfo for a tenant id.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public interface ITenantService
{
    Task<TenantInfo> GetTenantInfo(Guid tenantId, CancellationToken cancellationToken);
}
