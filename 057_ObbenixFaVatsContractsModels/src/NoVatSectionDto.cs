/*
 * Immutable record for a section without VAT, holding per-account summaries and an ItemCaption
 * where the other section records hold VAT summaries.
 */
using System.Collections.Generic;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models;

public record NoVatSectionDto(
    string Name,
    string TotalCaption,
    string ItemCaption,
    Obbenix.Fa.Shared.Dto.Vat.Amounts TotalAmounts,
    IReadOnlyList<AccountSummary> AccountSummaries,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);
