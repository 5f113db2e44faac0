/*
 * Boolean wrapper; the two-id factory yields true only when both VAT account ids differ from
 * AccountId.Empty.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public readonly record struct Acquisition(bool Value)
{
	public static Acquisition Of(bool value) => new(value);

	public static Acquisition Of(AccountId vatAccountId, AccountId vatAcquisitionAccountId) =>
		new(vatAccountId != AccountId.Empty && vatAcquisitionAccountId != AccountId.Empty);
}
