/*
 * Immutable record for one posting as carried in a PostingChunk. It uses this namespace's own
 * AccountType and PostingType enums instead of the legacy contract's values. The VAT acquisition
 * account, invoice, person role and text fields are nullable; all other positional parameters are
 * required.
 */
namespace Obbenix.Fa.BuildingBlocks.PostingsStream;

public record PostingDto(
    Guid Id,
    int Position,
    DateOnly DocumentDate,
    DateTime EventDate,
    bool IsDeleted,
    PostingType PostingType,
    int FiscalYearId,
    int VatId,
    int AccountId,
    AccountType AccountType,
    int VatAccountId,
    AccountType VatAccountType,
    int? VatAcquisitionAccountId,
    AccountType? VatAcquisitionAccountType,
    int CostCenterId,
    bool IsDebit,
    bool IsConfirmed,
    decimal Amount,
    decimal FcAmount,
    decimal VatAmount,
    decimal VatFcAmount,
    decimal VatRate,
    decimal VatQuote,
    Guid TransactionId,
    int DocumentNumber,
    string? Text,
    int? InvoiceNumber,
    int? PersonRole,
    int? InvoiceVatId,
    decimal? InvoiceTotalAmount,
    decimal? InvoiceTotalFcAmount,
    bool HasDocument,
    string? FreeInvoiceNumber,
    int PartyId);
