/*
 * Carries a VAT id with its rate and quote. Of maps any id below 1 to the shared Empty instance,
 * which has id -1, rate 0 and quote 100.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record VatId(int Id, decimal Rate, decimal Quote)
{
    public static VatId Of(int id, decimal rate, decimal quote) =>
        id < 1 ? Empty : new VatId(id, rate, quote);

    public static VatId Empty { get; } = new VatId(-1, 0, 100m);
}
