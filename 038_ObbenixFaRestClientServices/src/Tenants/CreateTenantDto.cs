/*
 * Request body for creating a tenant, posted by the tenants service; it declares no members.
 */
using Obbenix.Fa.Shared.Dto;

namespace Obbenix.Fa.Rest.Client.Services.Tenants;

public record CreateTenantDto
{
}
