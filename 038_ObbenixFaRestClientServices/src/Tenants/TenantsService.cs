/*
 * Client for the tenant endpoints. Each method builds a route from ObbenixRoutes, passes it with
 * the cancellation token to the shared RestApiClient, and returns that call's task without
 * awaiting it, so errors surface where the caller awaits. The only state is the client given to
 * the internal constructor, so instances can only be created inside this assembly. Listing and
 * creating tenants share the collection route, while info, provisioning status and removal use the
 * legacy per-id routes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Tenants;

public class TenantsService : ITenantsService
{
    private readonly RestApiClient _restClient;

    /// <summary>
    /// The client is stored as given and not checked here.
    /// </summary>
    internal TenantsService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<IReadOnlyList<TenantStatusDto>> GetTenants(CancellationToken cancellationToken = default)
    {
        return _restClient.GetAsync<IReadOnlyList<TenantStatusDto>>(ObbenixRoutes.Tenants.All.Client(), cancellationToken);
    }

    public Task<TenantInfoDto> GetTenantInfo(Guid tenantId, CancellationToken cancellationToken = default)
    {
        return _restClient.GetAsync<TenantInfoDto>(ObbenixRoutes.Legacy.Tenants.ById.Client(tenantId), cancellationToken);
    }

    public Task<TenantProvisioningStatusDto> GetProvisioningStatus(Guid tenantId, CancellationToken cancellationToken = default)
    {
        return _restClient.GetAsync<TenantProvisioningStatusDto>(ObbenixRoutes.Legacy.Tenants.ProvisioningStatusById.Client(tenantId), cancellationToken);
    }

    /// <summary>
    /// Sends a DELETE and returns a task with no result body.
    /// </summary>
    public Task RemoveTenant(Guid tenantId, CancellationToken cancellationToken = default)
    {
        return _restClient.DeleteAsync(ObbenixRoutes.Legacy.Tenants.Remove.Client(tenantId), cancellationToken);
    }

    public Task<Guid> CreateTenant(CreateTenantDto tenant, CancellationToken cancellationToken = default)
    {
        // Posted to the tenants collection; the server answers with the new tenant's id.
        return _restClient.PostWithResultAsync<CreateTenantDto, Guid>(ObbenixRoutes.Tenants.All.Client(), tenant, cancellationToken);
    }
}
