/*
 * Groups VATs under a code; Rate is their unweighted average, or 0 when empty.
 */
using System.Linq;

namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

public record VatGroup(string Code, IReadOnlyList<Vat> Vats)
{
	public decimal Rate => Vats.Count == 0 ? 0 : Vats.Average(vat => vat.Rate.Rate);

	public bool ContainsVat(int vatId) => Vats.Any(vat => vat.Id == vatId);
}
