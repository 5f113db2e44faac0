/*
 * Provisioning status reply. The status handler sets Reason only when Failed is true.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

public record TenantProvisioningStatusDto(bool Failed, string? Reason);
