/*
 * Per-tenant store of provisioning failure reasons, which can be recorded, looked up and cleared.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

public interface ITenantProvisioningFailures
{
    void Record(Guid tenantId, string reason);
    bool TryGet(Guid tenantId, out ProvisioningFailure failure);
    void Clear(Guid tenantId);
}
