/*
 * Declares two async, cancellable calls: list all budgets, or only the budgets for one fiscal
 * year.
 */
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Budgets;

public interface IBudgetsService
{
    Task<IReadOnlyList<BudgetDto>> GetAll(CancellationToken cancellationToken);
    Task<IReadOnlyList<BudgetDto>> GetByFiscalYearId(int fiscalYearId, CancellationToken cancellationToken);
}
