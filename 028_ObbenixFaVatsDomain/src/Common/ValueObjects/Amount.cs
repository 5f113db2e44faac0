/*
 * Immutable pair of net and VAT CurrencyAmounts, each holding a Value and an FcValue. Rounding,
 * scaling, clamping and arithmetic apply the matching CurrencyAmount operation to both parts and
 * return a new Amount rather than changing the operands.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record Amount
{
	public static Amount Empty { get; } = new Amount(CurrencyAmount.Empty, CurrencyAmount.Empty);

	public CurrencyAmount NetAmount { get; init; }

	public CurrencyAmount VatAmount { get; init; }

	public Amount()
	{
	}

	public Amount(CurrencyAmount netAmount, CurrencyAmount vatAmount)
	{
		NetAmount = netAmount;
		VatAmount = vatAmount;
	}

	public override string ToString()
	{
		return $"Net: {NetAmount.Value} Vat: {VatAmount.Value}";
	}

	public Amount Round()
	{
		return new Amount(NetAmount.Round(), VatAmount.Round());
	}

	public Amount Round(int fractionDigits)
	{
		return new Amount(NetAmount.Round(fractionDigits), VatAmount.Round(fractionDigits));
	}

	/// <summary>
	/// False falls back to the plain Round(), so callers can pass the Swiss rounding setting
	/// straight through.
	/// </summary>
	public Amount Round(bool isSwissRounding)
	{
		if (!isSwissRounding)
		{
			return Round();
		}

		return new Amount(NetAmount.SwissRound(), VatAmount.SwissRound());
	}

	public Amount Multiply(CurrencyAmount amount)
	{
		return new Amount(NetAmount * amount, VatAmount * amount);
	}

	public Amount PositiveOrZero()
	{
		return new Amount(NetAmount.PositiveOrZero(), VatAmount.PositiveOrZero());
	}

	/// <summary>
	/// Adds the parts field by field, e.g. net 100/90 and VAT 20/18 (Value/FcValue) give gross
	/// 120/108.
	/// </summary>
	public CurrencyAmount GrossAmount => new(NetAmount.Value + VatAmount.Value, NetAmount.FcValue + VatAmount.FcValue);

	public static Amount operator +(Amount left, Amount right)
	{
		return new Amount(left.NetAmount + right.NetAmount, left.VatAmount + right.VatAmount);
	}

	public static Amount operator -(Amount left, Amount right)
	{
		return new Amount(left.NetAmount - right.NetAmount, left.VatAmount - right.VatAmount);
	}

	/// <summary>
	/// Negates each of the four fields directly, e.g. net 10/8 and VAT 2/1 become -10/-8 and -2/-1.
	/// </summary>
	public static Amount operator -(Amount value)
	{
		return new Amount(
			new CurrencyAmount(-value.NetAmount.Value, -value.NetAmount.FcValue),
			new CurrencyAmount(-value.VatAmount.Value, -value.VatAmount.FcValue));
	}
}
