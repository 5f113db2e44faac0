/*
 * Immutable payment-posting record with the same fields as the invoice posting. Its factory copies
 * an InputPosting across one to one.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Write.Entities;

public record PaymentPosting(
    PostingId PostingId,
    InvoiceId InvoiceId,
    VatReference VatSummaryReference,
    Amount Amount,
    DebitCredit DebitCredit,
    TransactionId Transaction,
    ModifyDate ModifyDate,
    Text Text,
    PartyInfo PartyInfo,
    bool HasDocument,
    FreeInvoiceNumber FreeInvoiceNumber)
{
    public static PaymentPosting FromInputPosting(InputPosting inputPosting)
    {
        // Construction is positional, so the argument order must follow the parameter list. The
        // input's Id, TransactionId and EventDate land in PostingId, Transaction and ModifyDate.
        return new PaymentPosting(
            inputPosting.Id,
            inputPosting.InvoiceId,
            inputPosting.VatSummaryReference,
            inputPosting.Amount,
            inputPosting.DebitCredit,
            inputPosting.TransactionId,
            inputPosting.EventDate,
            inputPosting.Text,
            inputPosting.PartyInfo,
            inputPosting.HasDocument,
            inputPosting.FreeInvoiceNumber);
    }
}
