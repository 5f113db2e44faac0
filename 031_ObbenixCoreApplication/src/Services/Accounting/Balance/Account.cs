using System;
using System.Collections.Generic;

namespace Obbenix.Core.Application.Services.Accounting.Balance
{
    /// <summary>Debit and credit totals in key and foreign currency.</summary>
    public class BalanceValue
    {
        public BalanceValue(decimal debitAmount, decimal creditAmount, decimal debitAmountFc, decimal creditAmountFc)
        {
            DebitAmount = debitAmount;
            CreditAmount = creditAmount;
            DebitAmountFc = debitAmountFc;
            CreditAmountFc = creditAmountFc;
        }

        public decimal DebitAmount { get; }
        public decimal CreditAmount { get; }
        public decimal DebitAmountFc { get; }
        public decimal CreditAmountFc { get; }
    }

    /// <summary>
    /// The totals of an account over one period (DateFrom to DateUntil): Balance up to the period's
    /// end, BalanceCF carried forward into its start.
    /// </summary>
    public class BalanceSlice
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateUntil { get; set; }
        public BalanceValue Balance { get; set; }
        public BalanceValue BalanceCF { get; set; }
    }

    /// <summary>The balance slices of an account.</summary>
    public interface IBalanceHistory
    {
        /// <summary>Slices overlapping dateFrom..dateUntil, in date order.</summary>
        IEnumerable<BalanceSlice> GetSlices(DateTime dateFrom, DateTime dateUntil);
    }

    /// <summary>An account whose balance over a period is read from its balance history.</summary>
    public abstract class Account
    {
        private readonly IBalanceHistory _balanceHistory;

        protected Account(IBalanceHistory balanceHistory)
        {
            _balanceHistory = balanceHistory ?? throw new ArgumentNullException(nameof(balanceHistory));
        }

        public BalanceValue GetBalance(DateTime dateFrom, DateTime dateUntil) => OnGetBalance(_balanceHistory, dateFrom, dateUntil);

        protected abstract BalanceValue OnGetBalance(IBalanceHistory balanceHistory, DateTime dateFrom, DateTime dateUntil);
    }
}
