/*
 * Immutable record bundling a tenant's address, VAT handling flags, currency, free-numbering
 * options for debtors and creditors, and its fiscal years.
 */
namespace Obbenix.Fa.Vats.Application.Application.Interfaces;

/// <summary>
/// Positional record: equality compares all fields, and FiscalYears is compared by list reference.
/// </summary>
public record TenantInfo(
    Guid TenantId,
    string Name,
    string Zip,
    string City,
    string Street,
    bool VatSimplified,
    bool VatPaymentBased,
    string VatNumber,
    bool VatSwissRounded,
    bool SubtractPreviousVatReports,
    int CurrencyId,
    string CurrencyCode,
    bool UseDebtorFreePartyNumber,
    bool UseDebtorFreeInvoiceNumber,
    bool UseCreditorFreePartyNumber,
    bool UseCreditorFreeInvoiceNumber,
    IReadOnlyList<TenantFiscalYearInfo> FiscalYears
);
