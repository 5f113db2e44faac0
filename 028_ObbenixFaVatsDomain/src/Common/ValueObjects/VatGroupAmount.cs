/*
 * Holds the amount for one VAT code and rate, set either through the constructor or through the
 * init properties.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record VatGroupAmount
{
    public VatGroupAmount()
    {
    }

    public VatGroupAmount(
        string code,
        decimal rate,
        Amount amount)
    {
        Code = code;
        Amount = amount;
        Rate = rate;
    }

    public string Code { get; init; }
    public decimal Rate { get; init; }
    public Amount Amount { get; init; }

    /// <summary>
    /// Only Amount decides emptiness; Code and Rate are not checked.
    /// </summary>
    public bool IsEmpty => Amount == Amount.Empty;
}
