/*
 * Immutable VAT code with its list of rates.
 */
namespace Obbenix.Fa.Vats.Application.Application.Interfaces;

public record Vat(int Id, string Code, string Description, List<VatRate> Rates)
{
    /// <summary>
    /// Id -1 gives an empty Code; id 7 gives "Unknown id: 7".
    /// </summary>
    public static Vat Unknown (int id) =>
        new Vat(id,id == -1? string.Empty :  $"Unknown id: {id}", "There is no vat with such id", Enumerable.Empty<VatRate>().ToList());
}
