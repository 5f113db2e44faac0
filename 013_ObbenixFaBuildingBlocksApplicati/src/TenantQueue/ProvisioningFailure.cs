/*
 * Immutable record of one tenant's provisioning failure and its reason.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

public sealed record ProvisioningFailure(Guid TenantId, string Reason);
