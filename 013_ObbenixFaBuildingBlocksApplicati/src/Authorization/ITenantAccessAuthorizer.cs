/*
 * Contract for checking whether a user login may access a given tenant.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Authorization;

public interface ITenantAccessAuthorizer
{
    public Task<bool> HasTenantAccess(string userLogin, Guid tenantId, CancellationToken cancellationToken);
}
