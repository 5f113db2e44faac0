/*
 * Carries the inputs for a difference-postings query: a tenant, a fiscal-year date range and a
 * separately selected period range.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models
{
    /// <summary>
    /// HighlightedMessages may be omitted, in which case it is null.
    /// </summary>
    public record GetDifferencePostingsRequest(
        Guid TenantId,
        DateOnly FiscalYearDateFrom,
        DateOnly FiscalYearDateUntil,
        DateOnly SelectedPeriodDateFrom,
        DateOnly SelectedPeriodDateUntil,
        IReadOnlyList<VatControlMessageEnum>? HighlightedMessages = null
    );
}
