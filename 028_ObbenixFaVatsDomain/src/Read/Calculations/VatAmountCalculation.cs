using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.Calculations;

/// <summary>
/// Recalculates the VAT of a net amount from rate and quote and compares it with the booked VAT.
/// </summary>
public static class VatAmountCalculation
{
	public record VatRecalculation(CurrencyAmount CalculatedVatAmount, CurrencyAmount DifferenceAmount);

	/// <summary>
	/// Calculated VAT is net × rate % × quote %, rounded to 0.05 with Swiss rounding, else to
	/// cents; the difference is booked minus calculated. Simplified VAT keeps the booked amount,
	/// so no difference arises.
	/// </summary>
	public static VatRecalculation Recalculate(Amount amount, decimal rate, decimal quote, bool swissRounded, bool simplified)
	{
		if (simplified)
		{
			return new VatRecalculation(amount.VatAmount, CurrencyAmount.Empty);
		}

		var unrounded = amount.NetAmount * (rate / 100m * quote / 100m);
		var calculated = swissRounded ? unrounded.SwissRound() : unrounded.Round();

		return new VatRecalculation(calculated, amount.VatAmount - calculated);
	}
}
