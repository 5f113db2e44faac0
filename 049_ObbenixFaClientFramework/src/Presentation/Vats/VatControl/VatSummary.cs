/*
 * Record for one VAT code, holding its total amounts and AccountSummary entries; VatSubGroup lists
 * these.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;

public record VatSummary(int Id,
    string Code,
    string Description,
    Amounts TotalAmounts,
    IReadOnlyList<AccountSummary> AccountSummaries,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings
);
