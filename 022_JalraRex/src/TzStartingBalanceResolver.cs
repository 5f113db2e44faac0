using System.Data;
using IxtaVik;

namespace JalraRex;

/// <summary>
/// Resolves account starting balances into synthetic debit/credit sides.
/// A positive seed is always represented on the debit side.
/// A negative seed is always represented on the credit side.
/// Credit accounts therefore start with a negative balance and a credit-side amount.
/// </summary>
internal static class TzStartingBalanceResolver
{
    internal readonly struct StartingBalanceAmounts
    {
        internal StartingBalanceAmounts(decimal balance, decimal debitAmount, decimal creditAmount)
        {
            Balance = balance;
            DebitAmount = debitAmount;
            CreditAmount = creditAmount;
        }

        internal decimal Balance { get; }

        internal decimal DebitAmount { get; }

        internal decimal CreditAmount { get; }
    }

    internal static StartingBalanceAmounts Resolve(
        TzAccountTypeEnum accountType,
        decimal startingBalance)
    {
        // Passive and revenue seeds are negated, so a positive entry on those accounts becomes a
        // negative balance on the credit side. Any other account type resolves to zero on both
        // sides.
        decimal normalizedBalance = accountType switch
        {
            TzAccountTypeEnum.eActive or TzAccountTypeEnum.eExp => startingBalance,
            TzAccountTypeEnum.ePassive or TzAccountTypeEnum.eRev => -startingBalance,
            _ => 0m
        };

        // At most one side is nonzero, and both stay zero for a zero balance. For example, a
        // balance of -250 gives debit 0 and credit 250.
        decimal debitAmount = normalizedBalance > 0 ? normalizedBalance : 0m;
        decimal creditAmount = normalizedBalance < 0 ? -normalizedBalance : 0m;

        return new StartingBalanceAmounts(
            normalizedBalance,
            debitAmount,
            creditAmount);
    }

    /// <summary>
    /// Returns the balance-sheet nominal carry-forward seed.
    /// This is only valid when the balance-sheet opening period precedes every
    /// fiscal year included in the closing. It isolates non-P&amp;L nominal starting
    /// balances exactly once and excludes revenue/expense accounts so annual
    /// result accounts still close only through the actual annual postings.
    /// </summary>
    internal static decimal ResolveNominalSeed(
        TzAccountTypeEnum accountType,
        decimal startingBalance,
        bool periodPrecedesEveryFiscalYear)
    {
        // When the period does not precede every fiscal year, the seed is zero, so no starting
        // balance is carried forward.
        if (!periodPrecedesEveryFiscalYear)
            return 0m;

        return accountType is TzAccountTypeEnum.eActive or TzAccountTypeEnum.ePassive
            ? Resolve(accountType, startingBalance).Balance
            : 0m;
    }

    internal static void ApplyTo(DataRow drAccount)
    {
        // Unboxing needs the exact stored type: the column must hold an int and the balance
        // columns decimals. DBNull or another type throws InvalidCastException before any column
        // is written.
        int accountType = (int)drAccount["accTypeFID"];
        StartingBalanceAmounts local = Resolve(
            (TzAccountTypeEnum)accountType,
            (decimal)drAccount["startingBalance"]);
        StartingBalanceAmounts fc = Resolve(
            (TzAccountTypeEnum)accountType,
            (decimal)drAccount["startingBalanceFC"]);

        // The carry-forward balance starts equal to the opening balance in both currencies.
        drAccount["balance"] = local.Balance;
        drAccount["balanceCF"] = local.Balance;
        drAccount["balanceFC"] = fc.Balance;
        drAccount["balanceCFFC"] = fc.Balance;

        drAccount["da"] = local.DebitAmount;
        drAccount["ca"] = local.CreditAmount;
        drAccount["dafc"] = fc.DebitAmount;
        drAccount["cafc"] = fc.CreditAmount;

        // Posted totals and counts restart at zero, so only the seed sides in da/ca reflect the
        // opening balance.
        drAccount["debitAmount"] = 0m;
        drAccount["creditAmount"] = 0m;
        drAccount["debitAmountFC"] = 0m;
        drAccount["creditAmountFC"] = 0m;
        drAccount["currDebitAmount"] = 0m;
        drAccount["currCreditAmount"] = 0m;
        drAccount["postingsCount"] = 0;
        drAccount["debitPostingsCount"] = 0;
        drAccount["creditPostingsCount"] = 0;
    }
}
