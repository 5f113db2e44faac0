/*
 * Immutable positional record for one posting: its identifiers, date, VAT code and rate, account,
 * party and invoice details, net and VAT amounts with calculated values and differences, control
 * messages and highlight flags.
 */
namespace Obbenix.Fa.Vats.Contracts.Models;

/// <summary>
/// Value equality compares Messages by reference, so equal message contents in separate lists make
/// postings unequal; no difference field is computed or checked here.
/// </summary>
public record VatPosting(
    Guid TransactionId,
    Guid PostingId,
    int DocumentNumber,
    int? InvoiceNumber,
    DateOnly Date,
    int VatId,
    string VatCode,
    int AccountId,
    string AccountCode,
    string Text,
    string PartyName,
    int? PartyNumber,
    string? PartyShortName,
    string? FreeInvoiceNumber,
    string? PartyFreeNumber,
    string? DisplayInvoiceNumber,
    string? DisplayPartyNumber,
    decimal NetAmount,
    decimal VatAmount,
    decimal CalculatedVatAmount,
    decimal VatAmountDifference,
    decimal NetFcAmount,
    decimal VatFcAmount,
    decimal CalculatedVatFcAmount,
    decimal VatFcAmountDifference,
    decimal VatRate,
    IReadOnlyList<VatControlMessage> Messages,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings,
    bool HasDocument,
    DateOnly ModifyDate,
    string PartyNotes);
