/*
 * Carries the inputs for a VAT control query: tenant, user, fiscal-year range, an optional
 * selected period and period type, optional currency and messages to highlight.
 */
namespace Obbenix.Fa.Vats.Contracts.Models;

public record VatControlRequest(
    Guid TenantId,
    string UserId,
    DateOnly FiscalYearDateFrom,
    DateOnly FiscalYearDateUntil,
    DateOnly? SelectedPeriodDateFrom,
    DateOnly? SelectedPeriodDateUntil,
    string? CurrencyCode = null,
    IReadOnlyList<Obbenix.Fa.Shared.Dto.Vat.VatControlMessageEnum>? HighlightedMessages = null,
    Obbenix.Fa.Shared.Dto.Vat.VatPeriodType? SelectedPeriodType = null
);
