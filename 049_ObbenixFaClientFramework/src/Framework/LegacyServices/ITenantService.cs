/*
 * Loads the tenants asynchronously and returns them as a read-only list.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.Dto;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public interface ITenantService
{
    Task<IReadOnlyList<Tenant>> GetTenants(CancellationToken cancellationToken = default);
}
