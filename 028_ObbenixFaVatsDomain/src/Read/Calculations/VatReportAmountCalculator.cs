/*
 * Derives report amounts from an Amount's net part and a percentage rate; the input VatAmount is
 * never read. Net values are copied into new CurrencyAmounts, so results share no instance with
 * the input.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.Calculations;

public static class VatReportAmountCalculator
{
	/// <summary>
	/// Keeps the net and computes VAT as net × rate / 100, e.g. net 200 at rate 25 gives VAT 50.
	/// </summary>
	public static Amount GetAmountForSimplified(Amount amount, decimal rate)
	{
		return new Amount(Clone(amount.NetAmount), CalculateVat(amount.NetAmount, rate));
	}

	/// <summary>
	/// Treats the input net as the VAT and works back to a base net, e.g. 50 at rate 25 gives net
	/// 200 and VAT 50.
	/// </summary>
	public static Amount GetAmountForAcquisition(Amount amount, decimal rate)
	{
		return new Amount(CalculateNetAmount(amount.NetAmount, rate), Clone(amount.NetAmount));
	}

	private static CurrencyAmount CalculateNetAmount(CurrencyAmount amount, decimal rate)
	{
		// A zero rate keeps the input unchanged, which avoids a division by zero.
		return rate == decimal.Zero ? Clone(amount) : (amount * 100 / rate);
	}

	private static CurrencyAmount CalculateVat(CurrencyAmount amount, decimal rate)
	{
		// With a zero rate the VAT is zero.
		return rate == decimal.Zero ? (amount * decimal.Zero) : (amount * rate / 100m);
	}

	private static CurrencyAmount Clone(CurrencyAmount amount)
	{
		return new CurrencyAmount(amount.Value, amount.FcValue);
	}
}
