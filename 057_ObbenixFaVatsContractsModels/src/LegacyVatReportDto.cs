/*
 * Immutable positional record holding a simplified flag, an end date and a read-only list of group
 * amounts.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models;

public record LegacyVatReportDto(
    bool Simplified,
    DateOnly DateUntil,
    IReadOnlyList<VatReportGroupAmountDto> GroupAmounts);
