/*
 * Builds an in-memory ledger from fiscal years, accounts and their daily, annual and budget
 * entries, and answers balance and budget queries per account key. Create wires it: it indexes the
 * accounts, notes which are nominal, and then routes each entry to its account by key. A balance
 * query adds the account's own balance to the profit or loss of the nominal accounts for each
 * fiscal year that names the account as its result account.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances
{
    public class AccountLedger
    {
        /// <summary>
        /// Sorted ascending at construction; the previous-year lookup in
        /// CalculateResultAccountBalance depends on this order.
        /// </summary>
        private readonly IReadOnlyList<FiscalYear> _fiscalYears;
        private readonly IDictionary<AccountBalanceKey, Account> _accounts;
        /// <summary>
        /// Nominal-area accounts whose balances are rolled into result accounts.
        /// </summary>
        private readonly IList<Account> _nominalAccounts;

        private AccountLedger(IEnumerable<FiscalYear> fiscalYears)
        {
            var fiscalYearList = new List<FiscalYear>();
            fiscalYearList.AddRange(fiscalYears.Order());
            _fiscalYears = fiscalYearList.AsReadOnly();
            _accounts = new Dictionary<AccountBalanceKey, Account>();
            _nominalAccounts = new List<Account>();
        }

        public static AccountLedger Create(
            IEnumerable<FiscalYear> fiscalYears,
            IEnumerable<Account> accounts,
            IEnumerable<DailyBalanceAmount> dailyBalanceAmounts,
            IEnumerable<AnnualBalanceAmount> annualBalanceAmounts,
            IEnumerable<BudgetPeriod> budgetPeriods)
        {
            var result = new AccountLedger(fiscalYears);
            // A duplicate account Id makes Dictionary.Add throw, so each key may appear only once.
            foreach (var balance in accounts)
            {
                result._accounts.Add(balance.Id, balance);
                if (balance.AccountType.AccountArea == AccountArea.Nominal)
                {
                    result._nominalAccounts.Add(balance);
                }
            }
            // Entries are routed through the indexer, so an entry whose key has no account throws
            // KeyNotFoundException and aborts creation; accounts are therefore registered before
            // any entries.
            foreach (var dailyBalance in dailyBalanceAmounts)
            {
                result._accounts[dailyBalance.AccountBalanceKey].AddDailyBalance(dailyBalance);
            }
            foreach (var annualBalance in annualBalanceAmounts)
            {
                result._accounts[annualBalance.AccountBalanceKey].AddAnnualBalance(annualBalance);
            }
            foreach (var dailyBalance in budgetPeriods)
            {
                result._accounts[dailyBalance.AccountBalanceKey].AddBudgetPeriod(dailyBalance);
            }
            return result;
        }

        public BalanceAmount GetBudget(AccountBalanceKey accountBalanceKey, BudgetId budgetId, DateRange dateRange)
        {
            if (!_accounts.TryGetValue(accountBalanceKey, out var balance))
            {
                throw new KeyNotFoundException($"Account with key {accountBalanceKey} not found.");
            }
            return balance.GetBudget(budgetId, dateRange);
        }

        public BalanceAmount GetBalance(AccountBalanceKey accountBalanceKey, DateRange dateRange)
        {
            if (!_accounts.TryGetValue(accountBalanceKey, out var balance))
            {
                throw new KeyNotFoundException($"Account with key {accountBalanceKey} not found.");
            }
            // The result-account share is zero for accounts that no fiscal year names as result
            // account.
            return balance.GetBalance(dateRange) + CalculateResultAccountBalance(balance, dateRange);
        }

        private BalanceAmount CalculateResultAccountBalance(Account account, DateRange dateRange)
        {
            var result = BalanceAmount.Empty;
            // If no fiscal year's Contains accepts the range, the result-account share is zero.
            var currentYear = _fiscalYears.FirstOrDefault(f => f.Contains(dateRange));
            if (currentYear is null)
            {
                return result;
            }

            // Each fiscal year up to the current one that names this account as result account
            // adds the nominal accounts' outcome for the year before it.
            foreach (var fiscalYear in _fiscalYears.Where(f => f <= currentYear && f.ResultAccountId == account.Id.AccountId))
            {
                // Because of the ascending order, LastOrDefault returns the closest earlier year,
                // or null for the first year.
                var previousYear = _fiscalYears.LastOrDefault(x => x < fiscalYear);
                foreach (var nominalAccount in _nominalAccounts)
                {
                    if (previousYear is not null)
                    {
                        // Example: with fiscal years 2022, 2023 and 2024 all naming this account
                        // and a range in 2024, 2022 adds the nominal starting balances, 2023 adds
                        // the nominal movement of 2022 and 2024 adds that of 2023.
                        result += nominalAccount.GetBalance(previousYear.DateRange);
                    }
                    else
                    {
                        result += nominalAccount.GetStartingBalance();
                    }
                }

            }
            return result;
        }
    }
}
