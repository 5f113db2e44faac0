/*
 * Classifies an amount as ignored (0), GlAmount (1), invoice (2) or payment (3), handing out one
 * cached instance per id.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public abstract record AmountType(int Id)
{
	private static readonly AmountTypeImpl IgnoredAmountValue = new AmountTypeImpl(0);
	private static readonly AmountTypeImpl GlAmountValue = new AmountTypeImpl(1);
	private static readonly AmountTypeImpl InvoiceAmountValue = new AmountTypeImpl(2);
	private static readonly AmountTypeImpl PaymentAmountValue = new AmountTypeImpl(3);

	public static AmountType IgnoredAmount => IgnoredAmountValue;

	public static AmountType GlAmount => GlAmountValue;

	public static AmountType InvoiceAmount => InvoiceAmountValue;

	public static AmountType PaymentAmount => PaymentAmountValue;

	/// <summary>
	/// Any unrecognised id, negatives included, falls back to GlAmount instead of throwing.
	/// </summary>
	public static AmountType Of(int id)
	{
		return id switch
		{
			2 => InvoiceAmount,
			3 => PaymentAmount,
			0 => IgnoredAmount,
			_ => GlAmount
		};
	}

	/// <summary>
	/// Posting types use their own mapping: 8 gives IgnoredAmount, 2 gives InvoiceAmount, and every
	/// other value, 3 included, gives GlAmount, so PaymentAmount never comes from here.
	/// </summary>
	public static AmountType FromPostingType(int postingType)
	{
		return postingType switch
		{
			8 => IgnoredAmount,
			2 => InvoiceAmount,
			_ => GlAmount
		};
	}
	private sealed record AmountTypeImpl(int Id): AmountType(Id);
}
