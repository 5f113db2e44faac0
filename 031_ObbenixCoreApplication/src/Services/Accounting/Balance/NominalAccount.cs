/*
 * Computes a nominal account's balance for a period as the difference between two slices of its
 * balance history.
 */
using System;
using System.Linq;

namespace Obbenix.Core.Application.Services.Accounting.Balance
{
  public class NominalAccount : Account
  {
    public NominalAccount(IBalanceHistory balanceHistory)
      : base(balanceHistory)
    {
    }

    /// <summary>
    /// The start slice is the first slice in dateFrom..dateUntil, and the end slice is the first at
    /// dateUntil. Each of the four amounts is the end Balance minus the start BalanceCF, for
    /// example debit 500 − 200 = 300. With no start slice, the end slice fills both roles. With no
    /// end slice, the result is null.
    /// </summary>
    protected override BalanceValue OnGetBalance(IBalanceHistory balanceHistory, DateTime dateFrom, DateTime dateUntil)
    {

      BalanceSlice firstSlice = balanceHistory.GetSlices(dateFrom, dateUntil).FirstOrDefault();
      BalanceSlice lastSlice = balanceHistory.GetSlices(dateUntil, dateUntil).FirstOrDefault();

      if(firstSlice == null)
      {
        firstSlice = lastSlice;
      }

      if(lastSlice == null)
      {
        return null;
      }

      return new BalanceValue(
        lastSlice.Balance.DebitAmount - firstSlice.BalanceCF.DebitAmount,
        lastSlice.Balance.CreditAmount - firstSlice.BalanceCF.CreditAmount,
        lastSlice.Balance.DebitAmountFc - firstSlice.BalanceCF.DebitAmountFc,
        lastSlice.Balance.CreditAmountFc - firstSlice.BalanceCF.CreditAmountFc
        );
    }
  }
}
