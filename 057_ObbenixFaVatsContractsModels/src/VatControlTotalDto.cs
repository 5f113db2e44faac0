/*
 * Record pairing one total's type, caption and visibility state with its amounts.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models;

public record VatControlTotalDto(
    VatControlTotalType Type,
    string Caption,
    VatControlVisibilityState State,
    TotalAmounts Value);
