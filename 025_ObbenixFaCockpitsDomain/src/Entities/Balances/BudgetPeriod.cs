/*
 * Record of a budgeted amount for one account balance key, budget and date.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances;

using Obbenix.Fa.Cockpits.Domain.Entities.Common;

public record BudgetPeriod(AccountBalanceKey AccountBalanceKey, BudgetId BudgetId, Date Date, Amount Amount);
