/*
 * Collects one budget's dated periods and sums the amounts of those dated inside a requested
 * range, giving Amount.Empty when none match.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances
{
    public class Budget
    {
        private readonly List<BudgetPeriod> _budgetPeriods;

        public BudgetId Id { get; init; }

        private Budget(BudgetId id)
        {
            Id = id;
            _budgetPeriods = [];
        }

        public Amount GetBudget(DateRange dateRange)
        {
            return _budgetPeriods
                .Where(x => dateRange.Contains(x.Date))
                .Aggregate(Amount.Empty, (x, y) => x + y.Amount);
        }

        /// <summary>
        /// Periods are not checked for duplicates, so one added twice doubles its amount.
        /// </summary>
        public void AddBudgetPeriod(BudgetPeriod budgetPeriodValues) => _budgetPeriods.Add(budgetPeriodValues);

        public static Budget Create(BudgetId budgetId)
        {
            return new Budget(budgetId);
        }
    }
}
