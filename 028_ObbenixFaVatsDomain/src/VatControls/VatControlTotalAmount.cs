/*
 * Holds net and VAT totals for VAT control. Componentwise + and - let totals be summed or
 * subtracted, with Empty as the zero starting value.
 */
namespace Obbenix.Fa.Vats.Domain.VatControls;

public record VatControlTotalAmount(
    decimal NetAmount,
    decimal VatAmount)
{
    public static VatControlTotalAmount Empty => new VatControlTotalAmount(0, 0);

    public static VatControlTotalAmount operator +(VatControlTotalAmount left, VatControlTotalAmount right)
    {
        return new VatControlTotalAmount(
            left.NetAmount + right.NetAmount,
            left.VatAmount + right.VatAmount);
    }

    public static VatControlTotalAmount operator -(VatControlTotalAmount left, VatControlTotalAmount right)
    {
        return new VatControlTotalAmount(
            left.NetAmount - right.NetAmount,
            left.VatAmount - right.VatAmount);
    }
}
