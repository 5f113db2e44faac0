/*
 * Immutable record naming a group of VatSummary entries, with a total caption, summed amounts,
 * visibility state and highlight flags.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;

public record VatSubGroup(string Name,
    string TotalCaption,
    VatControlVisibilityState State,
    Amounts TotalAmounts,
    IReadOnlyList<VatSummary> VatAmounts,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings
);
