/*
 * Maps a VAT posting between its domain entity and a flat row shape for Entity Framework, in both
 * directions. The posting's link to its summary, a VatReference, is not a column; it lives only in
 * memory on the model and must be set before the row is turned back into an entity. A keyless join
 * row carries posting and summary columns side by side. It rebuilds that reference from the
 * summary columns and then reuses the same conversion to produce the entity.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models;

/// <summary>
/// Each value object on the posting is stored as one or two primitive columns. The amount, for
/// example, becomes four decimals: the net and VAT amounts, each as a value plus a foreign-currency
/// value. TenantId is the only property with a public setter; all the others are init-only.
/// </summary>
public class VatPostingModel : IModel<VatPosting, VatPostingModel>
{
	public required TenantId TenantId { get; set; }
	public required Guid SourcePostingId { get; init; }
	public required Guid LinkedPostingId { get; init; }
	public required Guid VatSummaryId { get; init; }
	public required Guid TransactionId { get; init; }
	public required int TransactionDocumentNumber { get; init; }
	public required string Text { get; init; }

	// Amount
	public required decimal NetAmount { get; init; }
	public required decimal NetFcAmount { get; init; }
	public required decimal VatAmount { get; init; }
	public required decimal VatFcAmount { get; init; }

	public required bool DebitCredit { get; init; }
	public required DateTime ModifyDate { get; init; }

	// Invoice
	public required int InvoiceNumber { get; init; }
	public required int InvoicePersonRole { get; init; }

	// Party
	public required int PartyId { get; init; }

	// PostingType
	public required int PostingType { get; init; }
	public required bool HasDocument { get; init; }
	public required DateOnly ValueDate { get; init; }
	public required string FreeInvoiceNumber { get; init; }

	/// <summary>
	/// Entity Framework ignores this property, so it is never loaded from the table. It stays null
	/// after a plain query until code assigns it.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
	public VatReference? VatSummaryReference { get; set; }

	/// <summary>
	/// Wraps each primitive back into its value object and hands them all to VatPosting.Of. The
	/// transaction id and its document number form one TransactionId. The four amount columns form
	/// the two CurrencyAmount values of one Amount.
	/// </summary>
	public static VatPosting FromModel(VatPostingModel dto)
	{
		// Without the summary reference the entity cannot be built, so this fails fast. A model
		// fresh from the database reaches this branch unless VatSummaryReference was filled in
		// first.
		if (dto.VatSummaryReference is null)
		{
			throw new InvalidOperationException("VatSummaryReference must be set in memory after loading primitive properties.");
		}

		return VatPosting.Of(
			new PostingId(dto.SourcePostingId),
			new PostingId(dto.LinkedPostingId),
			dto.VatSummaryReference,
			new TransactionId(dto.TransactionId, dto.TransactionDocumentNumber),
			new Text(dto.Text),
			new Amount(new CurrencyAmount(dto.NetAmount, dto.NetFcAmount), new CurrencyAmount(dto.VatAmount, dto.VatFcAmount)),
			new DebitCredit(dto.DebitCredit),
			new ModifyDate(dto.ModifyDate),
			InvoiceId.Of(dto.InvoiceNumber, dto.InvoicePersonRole),
			PartyInfo.Of(dto.PartyId),
			Obbenix.Fa.Vats.Domain.Common.ValueObjects.PostingType.Of(dto.PostingType),
			dto.HasDocument,
			new Date(dto.ValueDate),
			Obbenix.Fa.Vats.Domain.Common.ValueObjects.FreeInvoiceNumber.Of(dto.FreeInvoiceNumber)
		);
	}

	/// <summary>
	/// This is the inverse of FromModel. The tenant is taken from the entity's VatReference, and
	/// the reference itself is kept on the model. A model created here can go straight back through
	/// FromModel without the check above failing.
	/// </summary>
	public static VatPostingModel FromEntity(VatPosting entity)
	{
		var dto = new VatPostingModel
		{
			// Flatten the VatPosting
			TenantId = entity.VatReference.Tenant,
			SourcePostingId = entity.SourcePostingId.Value,
			LinkedPostingId = entity.LinkedPostingId.Value,
			VatSummaryId = entity.VatSummaryId.Value,
			VatSummaryReference = entity.VatReference, // Hold reference for ToDomain
			// Nested Transaction
			TransactionId = entity.Transaction.Id,
			TransactionDocumentNumber = entity.Transaction.DocumentNumber,
			Text = entity.Text.Value,
			// Nested Amounts
			NetAmount = entity.Amount.NetAmount.Value,
			NetFcAmount = entity.Amount.NetAmount.FcValue,
			VatAmount = entity.Amount.VatAmount.Value,
			VatFcAmount = entity.Amount.VatAmount.FcValue,
			DebitCredit = entity.DebitCredit.Value,
			// Nested ModifyDate
			ModifyDate = entity.ModifyDate.Value,
			// Nested Invoice
			InvoiceNumber = entity.InvoiceId.Number,
			InvoicePersonRole = entity.InvoiceId.PersonRole.Value,
			// Nested Party 
			PartyId = entity.PartyInfo.PartyId,
			// Other properties
			PostingType = entity.PostingType.Id,
			HasDocument = entity.HasDocument,
			ValueDate = entity.ValueDate.Value,
			FreeInvoiceNumber = entity.FreeInvoiceNumber.Value
		};

		return dto;
	}
}

/// <summary>
/// Has no key, so it only serves as a read shape for rows that join a posting with its summary. It
/// cannot be tracked or updated. It has no ValueDate column of its own.
/// </summary>
[Microsoft.EntityFrameworkCore.Keyless]
public class VatPostingWithSummaryModel
{
	// VatPosting properties
	public Guid SourcePostingId { get; set; }
	public Guid LinkedPostingId { get; set; }
	public Guid VatSummaryId { get; set; }
	public Guid TransactionId { get; set; }
	public int TransactionDocumentNumber { get; set; }
	/// <summary>
	/// These start as empty strings rather than null, so the non-nullable string properties hold a
	/// value even before any row data is assigned.
	/// </summary>
	public string Text { get; set; } = string.Empty;
	public decimal NetAmount { get; set; }
	public decimal NetFcAmount { get; set; }
	public decimal VatAmount { get; set; }
	public decimal VatFcAmount { get; set; }
	public bool DebitCredit { get; set; }
	public DateTime ModifyDate { get; set; }
	public int InvoiceNumber { get; set; }
	public int InvoicePersonRole { get; set; }
	public int PartyId { get; set; }
	public int PostingType { get; set; }
	public bool HasDocument { get; set; }
	public string FreeInvoiceNumber { get; set; } = string.Empty;

	// VatSummary properties
	public int SummaryTenantId { get; set; }
	public int SummaryVatId { get; set; }
	public decimal SummaryVatRate { get; set; }
	public decimal SummaryVatQuote { get; set; }
	public bool SummaryIsVatAquisition { get; set; }
	public int SummaryAccountId { get; set; }
	public int SummaryAmountType { get; set; }
	public DateOnly SummaryDate { get; set; }

	/// <summary>
	/// The tenant comes from the caller rather than from a column. Together with the summary
	/// columns it builds the VatReference. The method then fills a VatPostingModel and delegates to
	/// FromModel, so the two conversions stay in one place.
	/// </summary>
	public Obbenix.Fa.Vats.Domain.Write.Entities.VatPosting ToDomain(Obbenix.Fa.Vats.Domain.Common.ValueObjects.TenantId tenantId)
	{
		var vatReference = new Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatReference(
			tenantId,
			Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatId.Of(SummaryVatId, SummaryVatRate, SummaryVatQuote),
			new Obbenix.Fa.Vats.Domain.Common.ValueObjects.AccountId(SummaryAccountId),
			new Obbenix.Fa.Vats.Domain.Common.ValueObjects.Date(SummaryDate),
			Obbenix.Fa.Vats.Domain.Common.ValueObjects.AmountType.Of(SummaryAmountType),
			Obbenix.Fa.Vats.Domain.Common.ValueObjects.Acquisition.Of(SummaryIsVatAquisition)
		);

		// VatSummaryReference is set here, so the null check in FromModel passes. ValueDate is
		// filled from SummaryDate, which means the rebuilt posting carries its summary's date as
		// its value date.
		return VatPostingModel.FromModel(new VatPostingModel
		{
			TenantId = tenantId,
			SourcePostingId = SourcePostingId,
			LinkedPostingId = LinkedPostingId,
			VatSummaryId = VatSummaryId,
			VatSummaryReference = vatReference,
			TransactionId = TransactionId,
			TransactionDocumentNumber = TransactionDocumentNumber,
			Text = Text,
			NetAmount = NetAmount,
			NetFcAmount = NetFcAmount,
			VatAmount = VatAmount,
			VatFcAmount = VatFcAmount,
			DebitCredit = DebitCredit,
			ModifyDate = ModifyDate,
			InvoiceNumber = InvoiceNumber,
			InvoicePersonRole = InvoicePersonRole,
			PartyId = PartyId,
			PostingType = PostingType,
			HasDocument = HasDocument,
			ValueDate = SummaryDate,
			FreeInvoiceNumber = FreeInvoiceNumber
		});
	}
}
