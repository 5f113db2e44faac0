using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

/// <summary>
/// The tenant's VAT settings a calculation runs with; KeyCurrency is the tenant's home currency.
/// Validate asks for the full check, which also produces the messages that are not shown.
/// </summary>
public record VatSettings(
	bool PaymentBased,
	bool Simplified,
	bool SwissRounded,
	bool SubtractPreviousVatReports,
	Currency KeyCurrency,
	bool Validate = false)
{
	public bool IncludeInvisibleMessages => Validate;
}
