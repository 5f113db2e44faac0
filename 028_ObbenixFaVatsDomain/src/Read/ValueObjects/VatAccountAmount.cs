/*
 * Holds a VAT amount booked on an account, built through Create, which negates the amount when the
 * VAT type reverses its sign.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

public abstract record VatAccountAmount(
	Date Date,
	Account Account,
	Amount Amount,
	VatRate Rate,
	Vat Vat,
	Date ModifyDate)
{
	/// <summary>
	/// For example, 100 under a sign-reversed VAT type is stored as -100.
	/// </summary>
	public static VatAccountAmount Create(
		Date date,
		Account account,
		Amount amount,
		VatRate rate,
		Vat vat,
		Date modifyDate) =>
		new VatAccountAmountImpl(
			date,
			account,
			vat.Type.IsSignReversed ? -amount : amount,
			rate,
			vat,
			modifyDate);

	private record VatAccountAmountImpl(
		Date Date,
		Account Account,
		Amount Amount,
		VatRate Rate,
		Vat Vat,
		Date ModifyDate) : VatAccountAmount(
		Date,
		Account,
		Amount,
		Rate,
		Vat,
		ModifyDate);
}
