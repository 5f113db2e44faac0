/*
 * Encodes debit as true and credit as false. It turns that side into a VAT sign: credit keeps an
 * amount positive and debit negates it.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record DebitCredit
{
    public static DebitCredit Debit => DebitValue;
    public static DebitCredit Credit => CreditValue;

    public bool Value { get; init; }

    public DebitCredit(bool Value)
    {
        this.Value = Value;
    }

    /// <summary>
    /// Uses record equality, so any instance built with false counts as credit and gives 1, and
    /// everything else gives -1.
    /// </summary>
    public int VatSign => this == Credit ? 1 : -1;

    public Amount ApplyVatSign(Amount amount)
    {
        // Debit returns the amount negated with the unary minus of Amount.
        return this == Credit ? amount : -amount;
    }

    public static DebitCredit Of(bool isDebit)
    {
        return isDebit ? Debit : Credit;
    }

    public void Deconstruct(out bool Value) => Value = this.Value;

    private static readonly DebitCredit DebitValue = new(true);
    private static readonly DebitCredit CreditValue = new(false);
}
