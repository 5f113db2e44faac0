/*
 * Immutable budget row, filled by name from the budget query's columns.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Budgets;
public record Budget(
  int BudgetId,
  string Name,
  string Comment,
  bool IsDefault);
