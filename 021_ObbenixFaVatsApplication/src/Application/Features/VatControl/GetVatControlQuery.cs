/*
 * Declares the VAT control read request and its result. Only the fiscal year bounds are required,
 * and the other filters default to null. The result bundles the tax sections, the totals, the
 * currency choice, the date ranges and the message definitions.
 */
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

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

/// <summary>
/// The attribute tags this query with the "vat.control.review" permission name.
/// </summary>
[RequirePermission("vat.control.review")]
public record GetVatControlQuery(
    DateOnly FiscalYearDateFrom,
    DateOnly FiscalYearDateUntil,
    DateOnly? SelectedPeriodDateFrom,
    DateOnly? SelectedPeriodDateUntil,
    string? CurrencyCode = null,
    IReadOnlyList<VatControlMessageEnum>? HighlightedMessages = null,
    VatPeriodType? SelectedPeriodType = null) : QueryBase<VatControlDto>;
