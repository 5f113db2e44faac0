/*
 * Fetches budgets and their per-period amounts from the legacy budget service and reshapes them
 * into application records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Services;

public class BudgetService : IBudgetService
{
    private readonly ILegacyBudgetService _budgetService;

    public BudgetService(ILegacyBudgetService budgetService)
    {
        _budgetService = budgetService;
    }

    public async Task<BudgetDetails> GetBudgetsDetails(System.Guid tenantId, IEnumerable<int> budgetIds, IEnumerable<int> accountIds, CancellationToken cancellationToken)
    {
        // Both id sequences are copied to lists before the call, so a lazy sequence is enumerated
        // exactly once here.
        var x = await _budgetService.GetBudgetDetails(tenantId, budgetIds.ToList(), accountIds.ToList(), cancellationToken);
        // Each period date becomes a DateTime at midnight of that day, and the decimal amount is
        // cast to double.
        return new BudgetDetails(x.Periods.Select(x => new BudgetPeriod(x.AccountId, x.BudgetId, x.CostCenterId, x.Date.ToDateTime(TimeOnly.MinValue), (double)x.Amount)).ToList());
    }

    public async Task<IReadOnlyList<Budget>> GetAll(System.Guid tenantId, int fiscalYearId, CancellationToken cancellationToken)
    {
        var x = await _budgetService.GetBudgets(tenantId, fiscalYearId, cancellationToken);
        // Maps each budget of the requested fiscal year to its id, name, comment and default flag.
        return x.Select(x => new Budget(x.BudgetId, x.Name, x.Comment, x.IsDefault)).ToList();
    }
}
