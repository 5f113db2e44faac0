/*
 * Keeps the current tenant in step when a report's visibility changes. The handler checks whether
 * the tenant's external id is in the assigned list or the unassigned list. On assignment it adds
 * the tenant's visible-report row if missing and records the visibility in the cache. On
 * unassignment it removes the row and the cache entry. In both cases it tells the tenant that its
 * reports changed. A tenant named in neither list is left untouched.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.EventLog.Events;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.Reports;

internal sealed class ReportVisibilityChangedEventHandler
    : INotificationHandler<ReportVisibilityChangedEvent>
{
    private readonly TenantReportingDbContext _context;
    private readonly ICurrentTenantIdentityAccessor _tenantIdentityAccessor;
    private readonly IReportVisibilityCache _visibilityCache;
    private readonly IReportingNotifier _notifier;

    public ReportVisibilityChangedEventHandler(
        TenantReportingDbContext context,
        ICurrentTenantIdentityAccessor tenantIdentityAccessor,
        IReportVisibilityCache visibilityCache,
        IReportingNotifier notifier)
    {
        _context = context;
        _tenantIdentityAccessor = tenantIdentityAccessor;
        _visibilityCache = visibilityCache;
        _notifier = notifier;
    }

    public async Task Handle(ReportVisibilityChangedEvent @event, CancellationToken cancellationToken)
    {
        var tenantIdentity = _tenantIdentityAccessor.TenantIdentity;
        var reportId = ReportId.Of(@event.ReportId);
        var tenantId = TenantId.Of(tenantIdentity.InternalId);
        // The event lists tenants by external id, while the row is keyed by the internal id. Both
        // ids come from the same identity.
        var mine = tenantIdentity.ExternalId;

        var visibleReport = await _context.VisibleReports.FindAsync(
            new object[] { reportId, tenantId }, cancellationToken);

        // Null lists count as empty. Assignment is checked first, so a tenant in both lists is
        // handled as assigned.
        if ((@event.AssignedTenantIds ?? Array.Empty<Guid>()).Contains(mine))
        {
            // An existing row is kept as it is, so a repeated event adds no duplicate key. The
            // row's titles are not refreshed from the event.
            if (visibleReport == null)
            {
                _context.VisibleReports.Add(
                    VisibleReport.Create(reportId, tenantId, @event.Title, @event.SubTitle, @event.Description));
            }

            _visibilityCache.AddVisibility(@event.ReportId, mine);
            await _notifier.SendReportsChanged(mine, cancellationToken);
        }
        else if ((@event.UnassignedTenantIds ?? Array.Empty<Guid>()).Contains(mine))
        {
            // A missing row is tolerated, and the cache is still cleared and the notification
            // still sent.
            if (visibleReport != null)
            {
                _context.VisibleReports.Remove(visibleReport);
            }

            _visibilityCache.RemoveVisibility(@event.ReportId, mine);
            await _notifier.SendReportsChanged(mine, cancellationToken);
        }
    }
}
