/*
 * Holds the net amount, booked VAT, calculated VAT and difference for a VAT control line.
 * Componentwise + and - let amounts be summed across lines or netted against each other.
 */
namespace Obbenix.Fa.Vats.Domain.VatControls;

public record VatControlAmount(
    decimal NetAmount,
    decimal VatAmount,
    decimal CalcualtedVatAmount,
    decimal DifferenceAmount)
{
    /// <summary>
    /// Each access creates a new zero instance, which serves as the seed for summing amounts.
    /// </summary>
    public static VatControlAmount Empty => new VatControlAmount(0, 0, 0, 0);

    public static VatControlAmount operator +(VatControlAmount left, VatControlAmount right)
    {
        return new VatControlAmount(
            left.NetAmount + right.NetAmount,
            left.VatAmount + right.VatAmount,
            left.CalcualtedVatAmount + right.CalcualtedVatAmount,
            left.DifferenceAmount + right.DifferenceAmount);
    }

    public static VatControlAmount operator -(VatControlAmount left, VatControlAmount right)
    {
        return new VatControlAmount(
            left.NetAmount - right.NetAmount,
            left.VatAmount - right.VatAmount,
            left.CalcualtedVatAmount - right.CalcualtedVatAmount,
            left.DifferenceAmount - right.DifferenceAmount);
    }
}
