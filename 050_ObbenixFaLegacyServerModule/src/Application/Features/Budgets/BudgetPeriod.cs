/*
 * Holds one budgeted amount per account, budget, cost center and date.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Budgets;

internal record BudgetPeriod(
    int      AccountId,
    int      BudgetId,
    int      CostCenterId,
    DateOnly Date,
    decimal  Amount);
