/*
 * Record for one VAT period: number, year, period type, two display names, and start and end
 * dates.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models;

public record VatDateRangeDto(
    int Number,
    int Year,
    VatPeriodType PeriodType,
    string ShortName,
    string Name,
    DateOnly DateFrom,
    DateOnly DateUntil);
