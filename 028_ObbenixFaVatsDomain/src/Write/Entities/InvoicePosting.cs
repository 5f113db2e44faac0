/*
 * Immutable invoice-posting record; its factory copies an InputPosting into it one field to one
 * field.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Write.Entities;

public record InvoicePosting(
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
    public static InvoicePosting FromInputPosting(InputPosting inputPosting)
    {
        // Arguments are positional, so their order must match the record's parameter list. The
        // input's Id fills PostingId, TransactionId fills Transaction, and EventDate fills
        // ModifyDate.
        return new InvoicePosting(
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
