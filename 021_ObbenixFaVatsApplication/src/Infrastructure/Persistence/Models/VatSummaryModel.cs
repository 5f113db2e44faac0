/*
 * Converts a VAT summary between its domain entity and a flat Entity Framework row. The
 * VatReference becomes tenant, VAT id, rate and quote, account, date, amount type and acquisition
 * columns. The total amount becomes four decimal columns. FromModel rebuilds the reference first
 * and then the entity, and FromEntity reverses each of those steps.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models;

public class VatSummaryModel : IModel<VatSummary, VatSummaryModel>
{
	// Primary Key (Guid)
	public Guid Id { get; init; }

	// VatReference properties (flattened)
	public required TenantId TenantId { get; set; }

	public int VatId { get; init; }
	public decimal VatRate { get; init; }
	public decimal VatQuote { get; init; }
	public bool IsAcquisitionVat { get; init; }
	public int AccountId { get; init; }
	public DateOnly Date { get; init; }
	public int AmountType { get; init; }

	// Amount properties (flattened)
	// Net Amount
	public decimal NetFcAmount { get; init; }

	public decimal NetAmount { get; init; }

	// Vat Amount
	public decimal VatFcAmount { get; init; }

	public decimal VatAmount { get; init; }

	// Modify Date
	public DateTime ModifyDate { get; init; }

	/// <summary>
	/// Unlike the posting model, this one needs no state set in memory first. Every part of the
	/// reference comes from the row's own columns.
	/// </summary>
	public static VatSummary FromModel(VatSummaryModel vatSummaryDto)
	{
		// VatId is rebuilt from three columns together: id, rate and quote. The acquisition flag
		// is wrapped directly through its constructor.
		var vatReference = new VatReference(
			vatSummaryDto.TenantId,
			Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatId.Of(vatSummaryDto.VatId, vatSummaryDto.VatRate, vatSummaryDto.VatQuote),
			new AccountId(vatSummaryDto.AccountId),
			new Date(vatSummaryDto.Date),
			Obbenix.Fa.Vats.Domain.Common.ValueObjects.AmountType.Of(vatSummaryDto.AmountType),
			new Acquisition(vatSummaryDto.IsAcquisitionVat)
		);

		// The Guid primary key becomes the summary's VatSummaryId. Each amount pairs a value with
		// its foreign-currency value, in the same order FromEntity wrote them.
		return VatSummary.Of(
			new VatSummaryId(vatSummaryDto.Id),
			vatReference,
			new Amount(
				new CurrencyAmount(vatSummaryDto.NetAmount, vatSummaryDto.NetFcAmount),
				new CurrencyAmount(vatSummaryDto.VatAmount, vatSummaryDto.VatFcAmount)
			),
			new ModifyDate(vatSummaryDto.ModifyDate)
		);
	}

	/// <summary>
	/// This flattens the reference and the total amount into single columns. Writing the result
	/// back through FromModel gives the same parts again.
	/// </summary>
	public static VatSummaryModel FromEntity(VatSummary vatSummary)
	{
		return new VatSummaryModel
		{
			// VatReference
			Id = vatSummary.Id.Value,
			TenantId = vatSummary.Reference.Tenant,
			VatId = vatSummary.Reference.Vat.Id,
			VatRate = vatSummary.Reference.Vat.Rate,
			VatQuote = vatSummary.Reference.Vat.Quote,
			IsAcquisitionVat = vatSummary.Reference.Acquisition.Value,
			AccountId = vatSummary.Reference.Account.Id,
			Date = vatSummary.Reference.Date.Value,
			AmountType = vatSummary.Reference.AmountType.Id,
			// Amount
			NetFcAmount = vatSummary.TotalAmount.NetAmount.FcValue,
			NetAmount = vatSummary.TotalAmount.NetAmount.Value,

			VatFcAmount = vatSummary.TotalAmount.VatAmount.FcValue,
			VatAmount = vatSummary.TotalAmount.VatAmount.Value,

			// ModifyDate
			ModifyDate = vatSummary.ModifyDate.Value
		};
	}
}
