/*
 * Retrieves a read-only list of VAT balances for a tenant, narrowed by a filter id and a DateTime,
 * asynchronously and with cancellation support.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.Vats.Application.Application.Interfaces;

public interface IBalanceService
{
    [SuppressMessage("Roslynator", "RCS1163:Unused parameter", Justification = "<Pending>")]
    public Task<IReadOnlyList<VatBalance>> GetVatBalances(Guid tenantId, Guid fiterId, DateTime Date, CancellationToken cancellationToken);
}
