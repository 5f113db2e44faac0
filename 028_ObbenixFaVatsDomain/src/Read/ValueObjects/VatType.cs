namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

/// <summary>
/// Kind of a VAT code. Input and acquisition tax are booked on the debit side, so their signed
/// amounts are reversed to read as positive tax.
/// </summary>
public abstract record VatType(int Id, bool IsSignReversed)
{
	public static VatType None { get; } = new VatTypeImpl(0, false);

	public static VatType SalesTax { get; } = new VatTypeImpl(1, false);

	public static VatType InputTax { get; } = new VatTypeImpl(2, true);

	public static VatType AcquisitionTax { get; } = new VatTypeImpl(3, true);

	private sealed record VatTypeImpl(int Id, bool IsSignReversed) : VatType(Id, IsSignReversed);
}
