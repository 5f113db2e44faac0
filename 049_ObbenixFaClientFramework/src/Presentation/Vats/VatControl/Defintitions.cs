/*
 * Immutable records hold VAT control display data: named groups with totals, direct summaries,
 * subgroups and highlight flags, plus captioned totals pairing net and VAT amounts with a
 * visibility state.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;

/// <summary>
/// The four trailing flags default to false, so callers set only those that apply.
/// </summary>
public record VatGroup(
    string Name,
    string TotalCaption,
    VatGroupType Type,
    Amounts TotalAmounts,
    IReadOnlyList<VatSummary> DirectVatAmounts,
    IReadOnlyList<VatSubGroup> SubGroups,
    bool HasHighlightedErrors = false,
    bool HasHighlightedWarnings = false,
    bool IsTotalGroup = false,
    bool IsMainTotalGroup = false);

public record TotalAmounts(decimal NetAmount, decimal VatAmount);

public record VatControlTotal(VatControlTotalType Type, string Caption, VatControlVisibilityState State, TotalAmounts Value);
