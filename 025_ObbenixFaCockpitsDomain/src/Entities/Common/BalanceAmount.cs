/*
 * Pairs a debit Amount with a credit Amount and combines pairs side by side. Addition,
 * subtraction, negation and integer scaling act on each side separately, and GetAmount folds the
 * pair into one net figure.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Common;

public record BalanceAmount(Amount DebitAmount, Amount CreditAmount)
{
    public static BalanceAmount operator +(BalanceAmount left, BalanceAmount right)
        => new(left.DebitAmount + right.DebitAmount, left.CreditAmount + right.CreditAmount);

    public static BalanceAmount operator -(BalanceAmount left, BalanceAmount right)
        => new(left.DebitAmount - right.DebitAmount, left.CreditAmount - right.CreditAmount);

    public static BalanceAmount operator -(BalanceAmount right) => new(-right.DebitAmount, -right.CreditAmount);

    /// <summary>
    /// Scales both sides by the integer. Multiplying by -1 turns debit 100 and credit 30 into -100
    /// and -30.
    /// </summary>
    public static BalanceAmount operator *(int left, BalanceAmount right)
        => new(new Amount(left * right.DebitAmount.Value), new Amount(left * right.CreditAmount.Value));
    
    public static BalanceAmount operator *(BalanceAmount left, int right)
        => new(new Amount(left.DebitAmount.Value * right), new Amount(left.CreditAmount.Value * right));

    public static BalanceAmount CreateDebit(Amount amount) => new(amount, Amount.Empty);
    public static BalanceAmount CreateCredit(Amount amount) => new(Amount.Empty, amount);

    /// <summary>
    /// Puts the amount on the debit side when isDebit is true and on the credit side otherwise; the
    /// other side is zero.
    /// </summary>
    public static BalanceAmount Of(bool isDebit, decimal amount)
        => isDebit ? new BalanceAmount(new Amount(amount), Amount.Empty) : new BalanceAmount(Amount.Empty, new Amount(amount));

    public static BalanceAmount Of(decimal debit, decimal credit) => new(new Amount(debit), new Amount(credit));

    public static BalanceAmount Of(Amount debit, Amount credit) => new(debit, credit);

    /// <summary>
    /// The net is debit minus credit, so debit 100 and credit 30 give 70, and a pair with more
    /// credit than debit gives a negative Amount.
    /// </summary>
    public Amount GetAmount() => DebitAmount - CreditAmount;

    public static BalanceAmount Empty { get; } = new(Amount.Empty, Amount.Empty);
}
