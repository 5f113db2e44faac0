/*
 * Positional records holding budget amounts, each keyed by account, budget, cost center and date.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public record BudgetPeriod(int AccountId, int BudgetId, int CostCenterId, DateTime Date, double Amount);
public record BudgetDetails(List<BudgetPeriod> Periods);
