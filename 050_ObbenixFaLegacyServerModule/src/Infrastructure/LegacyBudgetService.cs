/*
 * Serves a tenant's budget data by forwarding queries through the injected module and copying the
 * results into contract DTOs. GetBudgets lists the budgets of one fiscal year. GetBudgetDetails
 * returns period amounts filtered by the given budget and account ids, wrapped in a single details
 * object.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Budgets;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyBudgetService : ILegacyBudgetService
{
    private readonly ILegacyServerModule _legacyServerModule;

    public LegacyBudgetService(ILegacyServerModule legacyServerModule)
    {
        _legacyServerModule = legacyServerModule;
    }

    public async Task<IReadOnlyList<LegacyBudgetDto>> GetBudgets(Guid tenantId, int fiscalYearId, CancellationToken cancellationToken)
    {
        var budgets = await _legacyServerModule.Send(new GetBudgetQuery(tenantId, fiscalYearId), cancellationToken);

        return budgets.Select(x => new LegacyBudgetDto(
            x.BudgetId, x.Name, x.Comment, x.IsDefault)).ToList();
    }

    /// <summary>
    /// The id lists are not checked here, so empty lists go to the query exactly as given; each
    /// returned period keeps its account, budget, cost center, date and amount.
    /// </summary>
    public async Task<LegacyBudgetDetailsDto> GetBudgetDetails(Guid tenantId, IReadOnlyList<int> budgetIds, IReadOnlyList<int> accountIds, CancellationToken cancellationToken)
    {
        var periods = await _legacyServerModule.Send(new GetBudgetDetailsQuery(tenantId, budgetIds, accountIds), cancellationToken);

        var budgetPeriods = periods.Select(x => new LegacyBudgetPeriodDto(
            x.AccountId, x.BudgetId, x.CostCenterId, x.Date, x.Amount)).ToList();

        return new LegacyBudgetDetailsDto(budgetPeriods);
    }
}
