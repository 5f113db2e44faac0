/*
 * Asynchronous budget lookups returning read-only lists: all budgets, or only those for one fiscal
 * year id.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public interface IBudgetService
{
    Task<IReadOnlyList<Budget>> GetAll(CancellationToken cancellationToken = default);

    Task<IReadOnlyList<Budget>> GetByFiscalYearId(int fiscalYearId, CancellationToken cancellationToken = default);
}
