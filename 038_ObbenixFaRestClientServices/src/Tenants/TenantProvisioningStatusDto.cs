/*
 * Answer of the provisioning-status query: whether provisioning failed, with a textual reason.
 */
namespace Obbenix.Fa.Rest.Client.Services.Tenants;

public record TenantProvisioningStatusDto(bool Failed, string Reason);
