/*
 * Declares an asynchronous contract for reading one tenant's VAT entries and VAT groups.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.LegacyServer.Contracts;

public interface ILegacyVatService
{
    Task<IReadOnlyList<LegacyVatDto>> GetVats(Guid tenantId, CancellationToken cancellationToken);
    /// <summary>
    /// Groups are requested for a date range and come back as a list of periods, each with its own
    /// start date.
    /// </summary>
    Task<IReadOnlyList<LegacyVatGroupPeriodDto>> GetVatGroups(Guid tenantId, DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken);
}
