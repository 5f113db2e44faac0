/*
 * Immutable record tying a total's type and visibility state to its amount.
 */
using Obbenix.Fa.Vats.Domain.VatControls;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls;

public record VatControlTotal(
    VatControlTotalType Type,
    VatControlVisibilityState State,
    VatControlTotalAmount Amount
);
