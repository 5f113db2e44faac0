/*
 * Declares an asynchronous contract that fetches a single master data record for a tenant.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.LegacyServer.Contracts;

public interface ILegacyMasterDataService
{
    Task<LegacyMasterDataDto> GetTenantMasterData(Guid tenantId, CancellationToken cancellationToken);
}
