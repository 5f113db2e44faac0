/*
 * Positional record holding one section's name, captions, total amounts, per-account summaries,
 * and flags for highlighted errors and warnings.
 */
using Obbenix.Fa.Shared.Dto.Vat;
namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

public record NoVatSectionDto(
    string Name,
    string TotalCaption,
    string ItemCaption,
    Amounts TotalAmounts,
    IReadOnlyList<AccountSummary> AccountSummaries,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);
