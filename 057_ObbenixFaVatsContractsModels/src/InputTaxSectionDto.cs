/*
 * Immutable record for an input-tax section, holding overall totals and VAT summaries plus four
 * VatSubGroup parts: material and service costs, operating expenses, adjustments and reductions,
 * and items with no category.
 */
using System.Collections.Generic;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models;

public record InputTaxSectionDto(
    string Name,
    string TotalCaption,
    Obbenix.Fa.Shared.Dto.Vat.Amounts TotalAmounts,
    IReadOnlyList<VatSummary> VatAmounts,
    VatSubGroup MaterialAndServiceCostsSection,
    VatSubGroup OperatingExpensesSection,
    VatSubGroup AdjustmentsAndReductionsSection,
    VatSubGroup NoCategorySection,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);
