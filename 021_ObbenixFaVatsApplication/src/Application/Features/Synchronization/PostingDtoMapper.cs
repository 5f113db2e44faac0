/*
 * Turns a posting record from the postings stream into a write-side InputPosting entity for one
 * tenant. It builds the value objects first because several are used twice: the VAT id, account id
 * and document date go into both the posting and its VatReference, and the VAT account ends up in
 * both the contra account and the acquisition.
 */
using System.Runtime.CompilerServices;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.PostingsStream;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Application.Features.Synchronization;


internal static class PostingDtoMapper
{
	public static Domain.Write.Entities.InputPosting ToInputPosting(this PostingDto postingDto,
		TenantId tenantId)
	{
		var vatId = VatId.Of(postingDto.VatId, postingDto.VatRate, postingDto.VatQuote);
		var accountId = AccountId.Of(postingDto.AccountId);
		// The VAT account becomes the posting's contra account and is also paired with the
		// acquisition account below.
		var contraAccountId = AccountId.Of(postingDto.VatAccountId);
		var acquisitionAccountId = AccountId.Of(postingDto.VatAcquisitionAccountId);
		var acquisition = Acquisition.Of(contraAccountId, acquisitionAccountId);
		var documentDate = new Date(postingDto.DocumentDate);
		// The raw posting type is cast to int for both AmountType.FromPostingType and
		// PostingType.Of.
		var amountType = AmountType.FromPostingType((int)postingDto.PostingType);
		// Missing invoice totals become zero in both currency amounts rather than null.
		var inputPosting = new Domain.Write.Entities.InputPosting(
						new PostingId(postingDto.Id),
						tenantId,
						documentDate,
						new ModifyDate(postingDto.EventDate),
						postingDto.IsDeleted,
						vatId,
						accountId,
						contraAccountId,
						acquisitionAccountId,
						new DebitCredit(postingDto.IsDebit),
						postingDto.IsConfirmed,
						new Amount(
							new CurrencyAmount(
								postingDto.Amount,
								postingDto.FcAmount),
							new CurrencyAmount(
								postingDto.VatAmount,
								postingDto.VatFcAmount)),
						new VatReference(
							tenantId,
							vatId,
							accountId,
							documentDate,
							amountType,
							acquisition),
						new TransactionId(postingDto.TransactionId, postingDto.DocumentNumber),
						new Text(postingDto.Text),
						InvoiceId.Of(postingDto.InvoiceNumber, postingDto.PersonRole),
						new CurrencyAmount(postingDto.InvoiceTotalAmount ?? 0, postingDto.InvoiceTotalFcAmount ?? 0),
						PartyInfo.Of(postingDto.PartyId),
						Domain.Common.ValueObjects.PostingType.Of((int)postingDto.PostingType),
						postingDto.HasDocument,
						FreeInvoiceNumber.Of(postingDto.FreeInvoiceNumber));
		return inputPosting;
	}
}
