/*
 * Immutable record for a sales-tax section with the same members as AcquisitionTaxSectionDto, yet
 * never equal to it, because record equality also checks the type.
 */
using System.Collections.Generic;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models;

public record SalesTaxSectionDto(
    string Name,
    string TotalCaption,
    Obbenix.Fa.Shared.Dto.Vat.Amounts TotalAmounts,
    IReadOnlyList<VatSummary> VatAmounts,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);
