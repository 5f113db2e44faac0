/*
 * An immutable VAT posting that carries its source and linked posting ids, VAT reference,
 * transaction, amount, debit/credit side, invoice and party data, plus a settable summary id that
 * VatSummary reads when it adds or removes postings.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Write.Entities;

public record VatPosting(
    PostingId SourcePostingId,
    PostingId LinkedPostingId,
    VatReference VatReference,
    TransactionId Transaction,
    Text Text,
    Amount Amount,
    DebitCredit DebitCredit,
    ModifyDate ModifyDate,
    InvoiceId InvoiceId,
    PartyInfo PartyInfo,
    PostingType PostingType,
    bool HasDocument,
    Date ValueDate,
    FreeInvoiceNumber FreeInvoiceNumber
)
{
    /// <summary>
    /// Starts as a summary id wrapping Guid.Empty; only code in the same assembly can reassign it,
    /// and record equality also compares this property.
    /// </summary>
    public VatSummaryId VatSummaryId { get; internal set; } = new(Guid.Empty);
    /// <summary>
    /// Passes every argument positionally to the primary constructor in declaration order, so
    /// VatSummaryId keeps its empty default.
    /// </summary>
    public static VatPosting Of(PostingId sourcePostingId,
        PostingId linkedPostingId,
        VatReference vatReference,
        TransactionId transaction,
        Text text,
        Amount amount,
        DebitCredit debitCredit,
        ModifyDate modifyDate,
        InvoiceId invoiceId,
        PartyInfo partyInfo,
        PostingType postingType,
        bool hasDocument,
        Date valueDate,
        FreeInvoiceNumber freeInvoiceNumber) =>
        new(sourcePostingId,
            linkedPostingId,
            vatReference,
            transaction,
            text,
            amount,
            debitCredit,
            modifyDate,
            invoiceId,
            partyInfo,
            postingType,
            hasDocument,
            valueDate,
            freeInvoiceNumber);
}
