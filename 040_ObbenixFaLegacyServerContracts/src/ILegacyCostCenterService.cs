/*
 * Declares an asynchronous contract that returns one tenant's cost centers, either as a flat list
 * or as tree items.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.LegacyServer.Contracts;

public interface ILegacyCostCenterService
{
    Task<IReadOnlyList<LegacyCostCenterDto>> GetCostCenters(Guid tenantId, CancellationToken cancellationToken);
    Task<IReadOnlyList<LegacyCostCenterTreeItemDto>> GetCostCenterTree(Guid tenantId, CancellationToken cancellationToken);
}
