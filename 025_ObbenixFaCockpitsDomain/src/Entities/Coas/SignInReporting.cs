/*
 * Two shared instances, Debit and Credit, convert between debit/credit balances and signed
 * amounts: Debit reports debit minus credit, and Credit the reverse. GetBalance goes the other
 * way; for example, Credit with -50 gives a debit balance of 50.
 */
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Coas;

public record SignInReporting
{
    public static SignInReporting Debit { get; } = new(true);
    public static SignInReporting Credit { get; } = new(false);

    private readonly bool _isDebit;

    private SignInReporting(bool isDebit)
    {
        _isDebit = isDebit;
    }

    public static SignInReporting Of(bool isDebitSign) => isDebitSign ? Debit : Credit;

    public Amount GetAmount(BalanceAmount balance) =>
        _isDebit ? balance.DebitAmount - balance.CreditAmount : balance.CreditAmount - balance.DebitAmount;

    public BalanceAmount GetBalance(Amount amount) =>
        this == Debit && amount.Positive || this == Credit && amount.Negative
            ? BalanceAmount.CreateDebit(amount.Abs())
            : BalanceAmount.CreateCredit(amount.Abs());
}
