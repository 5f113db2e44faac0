/*
 * Declares the asynchronous tenant contract: listing tenant status, reading info and provisioning
 * status by Guid, removing a tenant, and creating one, where CreateTenant returns the new tenant's
 * Guid.
 */
namespace Obbenix.Fa.Rest.Client.Services.Tenants;

public interface ITenantsService
{
    Task<IReadOnlyList<TenantStatusDto>> GetTenants(CancellationToken cancellationToken = default);

    Task<TenantInfoDto> GetTenantInfo(Guid tenantId, CancellationToken cancellationToken = default);

    Task<TenantProvisioningStatusDto> GetProvisioningStatus(Guid tenantId, CancellationToken cancellationToken = default);

    Task RemoveTenant(Guid tenantId, CancellationToken cancellationToken = default);

    Task<Guid> CreateTenant(CreateTenantDto tenant, CancellationToken cancellationToken = default);
}
