/*
 * A VAT code with its type and rate; None uses id -1 and an empty rate.
 */
namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

public record Vat(int Id, string Code, string Description, VatType Type, VatRate Rate)
{
    public static Vat None = new Vat(-1, "No Vat", string.Empty, VatType.None, VatRate.Empty);
}
