/*
 * Immutable positional record for an acquisition-tax section, holding its captions, total amounts,
 * VAT summaries and highlight flags.
 */
using System.Collections.Generic;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models;

/// <summary>
/// Record equality compares VatAmounts by list reference, not by its elements.
/// </summary>
public record AcquisitionTaxSectionDto(
    string Name,
    string TotalCaption,
    Obbenix.Fa.Shared.Dto.Vat.Amounts TotalAmounts,
    IReadOnlyList<VatSummary> VatAmounts,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);
