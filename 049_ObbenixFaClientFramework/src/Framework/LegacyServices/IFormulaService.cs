/*
 * Loads formulas in two separate sets, financial ratio and cash flow, each asynchronously as a
 * read-only list.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public interface IFormulaService
{
    Task<IReadOnlyList<Formula>> GetFinancialRatioFormulas(CancellationToken cancellationToken = default);

    Task<IReadOnlyList<Formula>> GetCashFlowFormulas(CancellationToken cancellationToken = default);
}
