namespace Obbenix.Fa.Vats.Domain.Read.Messages;

/// <summary>
/// A check the VAT control runs on a posting. Errors must be fixed, the others are warnings;
/// invisible types are only produced when the settings ask for them.
/// </summary>
public sealed record VatControlMessageType(string Name, bool IsError, bool IsVisible)
{
	public static VatControlMessageType VatNotAssigned { get; } = new(nameof(VatNotAssigned), false, false);
	public static VatControlMessageType VatAssignedToNoVat { get; } = new(nameof(VatAssignedToNoVat), true, true);
	public static VatControlMessageType VatAssignedDifferentRequiredVat { get; } = new(nameof(VatAssignedDifferentRequiredVat), true, true);
	public static VatControlMessageType NoRateForDate { get; } = new(nameof(NoRateForDate), true, true);
	public static VatControlMessageType RevenueAccountAssignedToInputTax { get; } = new(nameof(RevenueAccountAssignedToInputTax), true, true);
	public static VatControlMessageType CostAccountAssignedToSalesTax { get; } = new(nameof(CostAccountAssignedToSalesTax), true, true);
	public static VatControlMessageType RateDifferentFromPeriod { get; } = new(nameof(RateDifferentFromPeriod), false, true);
	public static VatControlMessageType NotIncludedInClosedPeriod { get; } = new(nameof(NotIncludedInClosedPeriod), false, true);
}
