/*
 * Holds one account's daily and annual amounts, a starting balance and its budgets, and answers
 * balance and budget queries for a date range. Entries are only appended, so the caller must route
 * each entry to the right account, and an entry added twice is summed twice. Balance-area accounts
 * return a running total carried over from earlier years, while other accounts return only the
 * movement inside the range.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances
{
    public class Account
    {
        /// <summary>
        /// GetStartingBalance converts this raw amount through the account type on every read.
        /// </summary>
        private readonly Amount _startingBalance;
        private readonly List<DailyBalanceAmount> _dailyBalances;
        private readonly List<AnnualBalanceAmount> _annualBalances;
        /// <summary>
        /// A Budget is created the first time AddBudgetPeriod sees a period with its id.
        /// </summary>
        private readonly IDictionary<BudgetId, Budget> _budgets;

        public AccountBalanceKey Id { get; init; }
        internal AccountType AccountType { get; init; }

        private Account(AccountBalanceKey id, AccountType accountType, Amount startingBalance)
        {
            Id = id;
            AccountType = accountType;
            _startingBalance = startingBalance;

            _dailyBalances = new List<DailyBalanceAmount>();
            _annualBalances = new List<AnnualBalanceAmount>();
            _budgets = new Dictionary<BudgetId, Budget>();
        }

        /// <summary>
        /// An unknown budget id yields BalanceAmount.Empty rather than an error.
        /// </summary>
        public BalanceAmount GetBudget(BudgetId budgetId, DateRange dateRange)
        {
            if (_budgets.TryGetValue(budgetId, out var budget))
            {
                return AccountType.CreateBalance(budget.GetBudget(dateRange));
            }
            return BalanceAmount.Empty;
        }

        public BalanceAmount GetBalance(DateRange dateRange)
        {
            // Balance-area accounts carry their value across years, so they get the cumulative
            // calculation; every other area gets only the movement in the range.
            if (AccountType.AccountArea == AccountArea.Balance)
                return CalculateBalanceBalance(dateRange);

            return CalculateNominalBalance(dateRange);
        }

        /// <summary>
        /// With no daily entry dated inside the range the result is BalanceAmount.Empty.
        /// </summary>
        private BalanceAmount CalculateNominalBalance(DateRange dateRange)
        {
            return _dailyBalances
                .Where(x => dateRange.Contains(x.Date))
                .Aggregate(BalanceAmount.Empty, (x, y) => x + y.Balance);
        }

        private BalanceAmount CalculateBalanceBalance(DateRange dateRange)
        {
            // The year of DateFrom splits the sum: daily entries cover that year up to the range
            // end, and earlier years come from the annual totals.
            var year = dateRange.DateFrom.GetYear();
            // Example: a range from 1 March to 30 June 2024 becomes 1 January to 30 June 2024,
            // keeping the end.
            var actualRange = dateRange with { DateFrom = year.GetBeginDate() };

            var actual = _dailyBalances
                .Where(x => actualRange.Contains(x.Date))
                .Aggregate(BalanceAmount.Empty, (x, y) => x + y.Balance);

            // Only years strictly before the range's year are added, so the current year is not
            // counted both as an annual total and as daily entries.
            var annual = _annualBalances
                .Where(x => x.Year < year)
                .Aggregate(BalanceAmount.Empty, (x, y) => x + y.Balance);

            var startingBalance = GetStartingBalance();
            return actual + annual + startingBalance;
        }

        internal BalanceAmount GetStartingBalance()
        {
            return AccountType.CreateBalance(_startingBalance);
        }

        public void AddDailyBalance(DailyBalanceAmount dailyBalanceValues)
        {
            _dailyBalances.Add(dailyBalanceValues);
        }

        public void AddAnnualBalance(AnnualBalanceAmount annualBalances)
        {
            _annualBalances.Add(annualBalances);
        }

        public void AddDailyBalances(IEnumerable<DailyBalanceAmount> dailyBalanceValues)
        {
            _dailyBalances.AddRange(dailyBalanceValues);
        }

        public void AddAnnualBalances(IEnumerable<AnnualBalanceAmount> annualBalances)
        {
            _annualBalances.AddRange(annualBalances);
        }

        public void AddBudgetPeriod(BudgetPeriod budgetPeriodValue)
        {
            if (!_budgets.TryGetValue(budgetPeriodValue.BudgetId, out var budget))
            {
                budget = Budget.Create(budgetPeriodValue.BudgetId);
                _budgets.Add(budgetPeriodValue.BudgetId, budget);
            }
            _budgets[budgetPeriodValue.BudgetId].AddBudgetPeriod(budgetPeriodValue);
        }

        public static Account Create(AccountBalanceKey id, AccountType accountType, Amount startingBalance)
        {
            return new Account(id, accountType, startingBalance);
        }
    }
}
