using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.VatReportLists;
using PreviewVatReportInfo = Obbenix.Fa.Vats.Domain.Read.ValueObjects.SavedVatReport;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;

using VatGroupAmount = Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount;

/// <summary>
/// PreviewVatReportInfo is an alias for SavedVatReport, so the two range lookups return different
/// types despite their similar names.
/// </summary>
public interface IVatReportFinder
{
    public Task<VatReport> GetVatReportById(Guid vatReportId, Guid tenantId, CancellationToken cancellationToken);
    /// <summary>
    /// Returns SavedVatReportInfo rows. The sibling method below returns SavedVatReport values
    /// under the alias.
    /// </summary>
    public Task<IReadOnlyList<SavedVatReportInfo>> GetVatReportsBetweenDates(DateOnly dateFrom, DateOnly dateUntil, Guid tenantId, CancellationToken cancellationToken);
    public Task<IReadOnlyList<PreviewVatReportInfo>> GetSavedVatReportsBetweenDates(DateOnly dateFrom, DateOnly dateUntil, Guid tenantId, CancellationToken cancellationToken);

    /// <summary>
    /// Per-posting VAT group amounts for a date range. One row per posting that carries a
    /// VAT group code. Feeds the PWC XML builder
    /// (which composes per-chunk header coordinates downstream). Raw per-row data;
    /// dedup and aggregation happen upstream in the timeline aggregation helpers.
    /// </summary>
    public Task<IReadOnlyList<VatGroupAmount>> GetVatGroupAmountsBetweenDates(DateOnly dateFrom, DateOnly dateUntil, Guid tenantId, CancellationToken cancellationToken);

    /// <summary>
    /// Per-account VAT summary breakdown. Feeds the grillage popup table.
    /// One row per (UseDate, AccountId) with summed outgoing/incoming and net.
    /// </summary>
    public Task<IReadOnlyList<VatAccountAmount>> GetVatAccountAmounts(Guid tenantId, DateOnly dateFrom, DateOnly dateUntil, bool paymentBased, CancellationToken cancellationToken);
}
