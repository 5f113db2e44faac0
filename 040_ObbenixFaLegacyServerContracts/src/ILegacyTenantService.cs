/*
 * Declares an asynchronous contract that fetches a tenant's info record by tenant id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.LegacyServer.Contracts;

public interface ILegacyTenantService
{
    Task<LegacyTenantInfoDto> GetTenantInfo(Guid tenantId, CancellationToken cancellationToken);
}
