/*
 * Declares an asynchronous contract that looks up one tenant's parties by a collection of integer
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.LegacyServer.Contracts;

public interface ILegacyPartyService
{
    Task<IReadOnlyList<LegacyPartyDto>> GetPartiesByIds(Guid tenantId, IReadOnlyCollection<int> partyIds, CancellationToken cancellationToken);
}
