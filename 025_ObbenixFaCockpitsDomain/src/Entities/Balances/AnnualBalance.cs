/*
 * Accumulates one balance's debit and credit totals for a year, starting from zero or from given
 * values and growing through AddBalance.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances;
public class AnnualBalance
{
    private Amount _debit;
    private Amount _credit;

    public BalanceId BalanceId { get; init; }
    public Year Year { get; init; }
    public decimal DebitValue { get => _debit.Value; }
    public decimal CreditValue { get => _credit.Value; }


    private AnnualBalance()
    {
    }

    /// <summary>
    /// Debit and credit are added separately and never netted, and each call adds again, so
    /// repeating an amount counts it twice.
    /// </summary>
    public void AddBalance(BalanceAmount balanceAmount)
    {
        _debit += balanceAmount.DebitAmount;
        _credit += balanceAmount.CreditAmount;
    }

    public static AnnualBalance Create(BalanceId balanceId, Year year)
    {
        return new AnnualBalance { BalanceId = balanceId, Year = year, _debit = Amount.Empty, _credit = Amount.Empty };
    }

    public static AnnualBalance Create(BalanceId balanceId, Year year, decimal debit, decimal credit)
    {
        return new AnnualBalance { BalanceId = balanceId, Year = year, _debit = Amount.Of(debit), _credit = Amount.Of(credit) };
    }
}
