/*
 * Reacts to a logged report removal by dropping that report's visibility for the current tenant
 * from the cache, then telling that tenant its report list changed.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.EventLog.Events;

namespace Obbenix.Reporting.Application.Features.Reports;

// Listens to ReportRemovedEvent (Reporting domain) and broadcasts to the current tenant.
internal sealed class ReportRemovedVisibleReportsHandler
    : INotificationHandler<ReportRemovedEvent>
{
    private ICurrentTenantIdentityAccessor _tenantIdentityAccessor;
    private IReportVisibilityCache _visibilityCache;
    private IReportingNotifier _notifier;

    public ReportRemovedVisibleReportsHandler(
        ICurrentTenantIdentityAccessor tenantIdentityAccessor,
        IReportVisibilityCache visibilityCache, IReportingNotifier notifier)
    {
        _tenantIdentityAccessor = tenantIdentityAccessor;
        _visibilityCache = visibilityCache;
        _notifier = notifier;
    }

    public async Task Handle(ReportRemovedEvent @event, CancellationToken cancellationToken)
    {
        // The tenant comes from the current tenant identity, not from the event, so only that
        // tenant's cache entry is cleared.
        var tenant = _tenantIdentityAccessor.TenantIdentity;
            
        _visibilityCache.RemoveVisibility(@event.ReportId, tenant.ExternalId);
        // The notification is sent after the cache removal, so the message goes out once the cache
        // no longer holds this report for the tenant.
        await _notifier.SendReportsChanged(tenant.ExternalId, cancellationToken);
    }
}
