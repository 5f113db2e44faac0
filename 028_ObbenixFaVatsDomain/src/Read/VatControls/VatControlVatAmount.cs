/*
 * Immutable record grouping per-account amounts under one Vat, with error and warning highlight
 * flags.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.VatControls;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls;

/// <summary>
/// TotalAmount is passed in, not summed from AccountAmounts here.
/// </summary>
public record VatControlVatAmount(
    Vat Vat,
    IReadOnlyList<VatControlAccountAmount> AccountAmounts,
    VatControlAmount TotalAmount,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings
);
