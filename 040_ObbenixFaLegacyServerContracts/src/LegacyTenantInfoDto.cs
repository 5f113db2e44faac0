/*
 * Positional record bundling a tenant's address, VAT flags, currency and numbering flags with its
 * fiscal years as a read-only list.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.LegacyServer.Contracts;

/// <summary>
/// Record equality compares FiscalYears by list reference, not by element contents.
/// </summary>
public record LegacyTenantInfoDto(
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
    IReadOnlyList<LegacyFiscalYearDto> FiscalYears);
