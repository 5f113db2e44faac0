/*
 * Immutable record that bundles a whole VAT control view: four section DTOs, the totals, the
 * selected currency and the available ones, every date range with the selected one,
 * previous-period bounds and message definitions.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models;

public record VatControlDto(
    SalesTaxSectionDto SalesTaxSection,
    InputTaxSectionDto InputTaxSection,
    AcquisitionTaxSectionDto AcquisitionTaxSection,
    NoVatSectionDto NoVatSection,
    IReadOnlyList<VatControlTotalDto> Totals,
    string SelectedCurrency,
    IReadOnlyList<string> AvailableCurrencies,
    IReadOnlyList<VatDateRangeDto> AllDateRanges,
    VatDateRangeDto SelectedPeriod,
    VatPreviousPeriodsRangeDto PreviousPeriodsRange,
    IReadOnlyList<VatControlMessageDefinition> AvailableMessages);
