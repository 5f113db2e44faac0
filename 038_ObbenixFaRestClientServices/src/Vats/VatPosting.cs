using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Rest.Client.Services.Vats;

/// <summary>
/// One VAT-relevant posting as the VAT control endpoint returns it (the client's copy of the
/// server contract), with booked and calculated VAT in home and foreign currency.
/// </summary>
public record VatPosting(
    Guid TransactionId,
    Guid PostingId,
    int DocumentNumber,
    int? InvoiceNumber,
    DateOnly Date,
    DateOnly ValueDate,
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
