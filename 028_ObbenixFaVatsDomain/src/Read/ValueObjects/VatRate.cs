namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

/// <summary>
/// A VAT rate and its quote, both in percent (e.g. 8.1 and 100).
/// </summary>
public record VatRate(decimal Rate, decimal Quote)
{
	public static VatRate Empty { get; } = new(0, 0);
}
