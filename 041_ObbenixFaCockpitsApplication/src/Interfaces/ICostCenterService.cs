/*
 * Contract that loads a tenant's cost centers through two calls, GetAll and GetTree.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public interface ICostCenterService
{
    Task<CostCenterInfo> GetAll(Guid tenantId, CancellationToken cancellationToken);
    Task<CostCenterInfo> GetTree(Guid tenantId, CancellationToken cancellationToken);
}
