/*
 * Declares an asynchronous contract for reading a tenant's charts of accounts and their trees.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.LegacyServer.Contracts;

public interface ILegacyCoaService
{
    Task<LegacyCoaInfoDto> GetCoas(Guid tenantId, CancellationToken cancellationToken);
    /// <summary>
    /// Trees are requested for one chart id and narrowed to the listed account area ids. The result
    /// holds the areas together with their items.
    /// </summary>
    Task<IReadOnlyList<LegacyAccountAreaWithItemsDto>> GetCoaTrees(Guid tenantId, int coaId, IReadOnlyList<int> accountAreaIds, CancellationToken cancellationToken);
}
