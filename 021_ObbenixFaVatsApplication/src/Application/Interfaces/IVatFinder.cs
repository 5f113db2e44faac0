/*
 * Looks up VAT definitions and VAT groups for a tenant. GetVatGroups is overloaded: a single date
 * returns VatGroup values, and a date range returns VatGroupPeriod values.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;



namespace Obbenix.Fa.Vats.Application.Application.Interfaces;

public interface IVatFinder
{
    public Task<IReadOnlyList<Vat>> GetVats(Guid tenantId, CancellationToken cancellationToken);
    public Task<IReadOnlyList<VatGroup>> GetVatGroups(Guid tenantId, DateOnly Date, CancellationToken cancellationToken);
    public Task<IReadOnlyList<VatGroupPeriod>> GetVatGroups(Guid tenantId, DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken);
}
