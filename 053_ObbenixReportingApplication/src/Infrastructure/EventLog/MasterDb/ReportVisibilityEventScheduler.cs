/*
 * Records report visibility changes as ReportVisibilityChangedEvent entries through the event log
 * accessor. Assignment, replacement and unassignment each build one event with a new id, the
 * current UTC time, the report id and two tenant arrays, assigned then removed. The report
 * visibility cache is consulted only by ScheduleReplace and is left unchanged.
 */
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.EventLog.Events;

namespace Obbenix.Reporting.Application.Infrastructure.EventLog.MasterDb;

internal sealed class ReportVisibilityEventScheduler : IReportVisibilityEventScheduler
{
    private IEventLogAccessor _eventLogAccessor;
    private IReportVisibilityCache _visibilityCache;

    public ReportVisibilityEventScheduler(IEventLogAccessor eventLogAccessor, IReportVisibilityCache visibilityCache)
    {
        _eventLogAccessor = eventLogAccessor;
        _visibilityCache = visibilityCache;
    }
    
    public void ScheduleAssignment(Guid reportId, IReadOnlyCollection<Guid> assignedTenantIds, string title, string subTitle, string description)
    {
        _eventLogAccessor.Add(new ReportVisibilityChangedEvent(
            Guid.NewGuid(), DateTime.UtcNow,
            reportId,
            assignedTenantIds.ToArray(),
            [],
            title, subTitle, description
        ));
    }
    
    public void ScheduleReplace(Guid reportId, IReadOnlyCollection<Guid> desiredTenantIds, string title, string subTitle, string description)
    {
        // Removed is the cached tenant set minus the desired set. Cached {A,B,C} and desired {C}
        // yield removed [A,B] and assigned [C]. If the cache holds nothing for the report, no
        // tenants are listed as removed.
        var removed = _visibilityCache.GetVisibleTenants(reportId)
            .Except(desiredTenantIds)
            .ToArray();
        
        _eventLogAccessor.Add(new ReportVisibilityChangedEvent(
            Guid.NewGuid(), DateTime.UtcNow,
            reportId,
            desiredTenantIds.ToArray(),
            removed,
            title, subTitle, description
        ));
    }

    public void ScheduleUnassignment(Guid reportId, IReadOnlyCollection<Guid> unassignedTenantIds)
    {
        _eventLogAccessor.Add(new ReportVisibilityChangedEvent(
            Guid.NewGuid(), DateTime.UtcNow,
            reportId,
            [],
            unassignedTenantIds.ToArray(),
            string.Empty, string.Empty, string.Empty
        ));
    }
}
