/*
 * Contract for a tenant's budgets: details filtered by budget and account ids, or every budget of
 * a fiscal year.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public interface IBudgetService
{
    Task<BudgetDetails> GetBudgetsDetails(Guid tenantId, IEnumerable<int> budgetIds, IEnumerable<int> accountIds, CancellationToken cancellationToken);
    Task<IReadOnlyList<Budget>> GetAll(Guid tenantId, int fiscalYearId, CancellationToken cancellationToken);
}
