using MediatR;

using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// Returns a single VAT date range entry.
/// </summary>
public record VatDateRangeDto(
    int Number,
    int Year,
    VatPeriodType PeriodType,
    string ShortName,
    string Name,
    DateOnly DateFrom,
    DateOnly DateUntil);

/// <summary>
/// Returns a single VAT previous periods range entry.
/// </summary>
public record VatPreviousPeriodsRangeDto(
    DateOnly DateFrom,
    DateOnly DateUntil);
