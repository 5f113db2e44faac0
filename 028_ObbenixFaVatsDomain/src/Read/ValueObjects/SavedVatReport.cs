/*
 * Holds a saved VAT report's date range, generation date and per-group VAT amounts.
 */
using System.Collections.Generic;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

public record SavedVatReport(
    DateRange DateRange,
    Date GenerationDate,
    IReadOnlyList<VatGroupAmount> VatGroupAmounts);
