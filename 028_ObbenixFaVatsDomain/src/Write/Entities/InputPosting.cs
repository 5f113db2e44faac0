namespace Obbenix.Fa.Vats.Domain.Write.Entities;

using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

/// <summary>
/// Represents an incoming VAT posting with detailed accounting information.
/// </summary>
/// <param name="Id">The unique identifier for the posting.</param>
/// <param name="TenantId">The tenant identifier.</param>
/// <param name="DocumentDate">The date of the underlying document.</param>
/// <param name="EventDate">The date of the modification event.</param>
/// <param name="IsDeleted">Indicates whether the posting has been deleted.</param>
/// <param name="Vat">The VAT identifier for the posting.</param>
/// <param name="Account">The account identifier.</param>
/// <param name="VatAccount">The VAT account identifier.</param>
/// <param name="VatAcquisitionAccount">The VAT acquisition account identifier.</param>
/// <param name="DebitCredit">Debit or credit indicator.</param>
/// <param name="IsConfirmed">Indicates whether the posting is confirmed.</param>
/// <param name="Amount">The posting amount.</param>
/// <param name="VatSummaryReference">Reference to the VAT summary.</param>
/// <param name="TransactionId">The transaction identifier.</param>
/// <param name="Text">Additional text or description.</param>
/// <param name="InvoiceId">The referenced invoice identifier.</param>
/// <param name="InvoiceTotalAmount">The total amount of the referenced invoice.</param>
/// <param name="PartyInfo">Information about the involved party.</param>
/// <param name="PostingType">The type of posting.</param>
/// <param name="HasDocument">Indicates whether a document is attached.</param>
/// <param name="FreeInvoiceNumber">A free-form invoice number.</param>
public record InputPosting(
    PostingId Id,
    TenantId TenantId,
    Date DocumentDate,
    ModifyDate EventDate,
    bool IsDeleted,
    VatId Vat,
    AccountId Account,
    AccountId VatAccount,
    AccountId VatAcquisitionAccount,
    DebitCredit DebitCredit,
    bool IsConfirmed,
    Amount Amount,
    VatReference VatSummaryReference,
    TransactionId TransactionId,
    Text Text,
    InvoiceId InvoiceId,
    CurrencyAmount InvoiceTotalAmount,
    PartyInfo PartyInfo,
    PostingType PostingType,
    bool HasDocument,
    FreeInvoiceNumber FreeInvoiceNumber)
{
    /// <summary>
    /// Gets a value indicating whether this posting can be processed.
    /// Postings must be confirmed and must not be sub-postings.
    /// </summary>
    public bool Processable => IsConfirmed && PostingType != PostingType.SubPosting;
}
