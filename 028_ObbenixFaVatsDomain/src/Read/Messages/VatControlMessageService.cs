using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.Messages;

/// <summary>
/// Runs the VAT control checks on one posting line.
/// </summary>
public static class VatControlMessageService
{
	/// <param name="date">VAT date of the posting.</param>
	/// <param name="rate">Rate booked on the posting, in percent.</param>
	/// <param name="definitionRate">Rate of the VAT code in force at the date, if any.</param>
	/// <param name="modifyDate">Last change of the posting.</param>
	public static IReadOnlyList<VatControlMessageType> GetMessages(
		Date date,
		Account account,
		decimal rate,
		VatDefinitionRate? definitionRate,
		Date modifyDate,
		Vat vat,
		IReadOnlyList<SavedVatReport> savedVatReports,
		bool includeInvisibleMessages)
	{
		var messages = new List<VatControlMessageType>();

		if (vat.Id == Vat.None.Id)
		{
			// Without a VAT code only the account's own requirement can be checked.
			messages.Add(account.RequiredVatId > 0
				? VatControlMessageType.VatAssignedToNoVat
				: VatControlMessageType.VatNotAssigned);
		}
		else
		{
			if (account.RequiredVatId > 0 && account.RequiredVatId != vat.Id)
				messages.Add(VatControlMessageType.VatAssignedDifferentRequiredVat);

			if (account.AccountType == AccountType.Revenue && vat.Type == VatType.InputTax)
				messages.Add(VatControlMessageType.RevenueAccountAssignedToInputTax);

			if (account.AccountType == AccountType.Costs && vat.Type == VatType.SalesTax)
				messages.Add(VatControlMessageType.CostAccountAssignedToSalesTax);

			// The resolver falls back to the first rate for dates before it, which is no rate for
			// that date.
			if (definitionRate is null || definitionRate.DateFrom > date)
				messages.Add(VatControlMessageType.NoRateForDate);
			else if (definitionRate.VatRate.Rate != rate)
				messages.Add(VatControlMessageType.RateDifferentFromPeriod);
		}

		// A posting changed after the report of its period was saved is missing from that report.
		if (savedVatReports.Any(report => report.DateRange.Contains(date) && modifyDate > report.GenerationDate))
			messages.Add(VatControlMessageType.NotIncludedInClosedPeriod);

		return messages.Where(message => includeInvisibleMessages || message.IsVisible).ToList();
	}
}
