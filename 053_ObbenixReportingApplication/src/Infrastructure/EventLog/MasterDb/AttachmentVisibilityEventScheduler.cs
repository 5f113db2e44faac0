/*
 * Turns attachment visibility changes into AttachmentVisibilityChangedEvent records and hands them
 * to the event log accessor. Each event gets a fresh id and the current UTC time, plus an assigned
 * tenant array and a removed tenant array. The cache is read only in ScheduleReplace and is never
 * updated here.
 */
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.EventLog.Events;

namespace Obbenix.Reporting.Application.Infrastructure.EventLog.MasterDb;

internal sealed class AttachmentVisibilityEventScheduler : IAttachmentVisibilityEventScheduler
{
    private IEventLogAccessor _eventLogAccessor;
    private IAttachmentVisibilityCache _visibilityCache;

    public AttachmentVisibilityEventScheduler(IEventLogAccessor eventLogAccessor, IAttachmentVisibilityCache visibilityCache)
    {
        _eventLogAccessor = eventLogAccessor;
        _visibilityCache = visibilityCache;
    }

    public void ScheduleAssignment(Guid attachmentId, IReadOnlyCollection<Guid> assignedTenantIds, string title, string subTitle, string description)
    {
        _eventLogAccessor.Add(new AttachmentVisibilityChangedEvent(
            Guid.NewGuid(), DateTime.UtcNow,
            attachmentId,
            assignedTenantIds.ToArray(),
            [],
            title, subTitle, description
        ));
    }

    public void ScheduleReplace(Guid attachmentId, IReadOnlyCollection<Guid> desiredTenantIds, string title, string subTitle, string description)
    {
        // Removed tenants are those in the cache but not in the desired set. With cache {T1,T2}
        // and desired {T2,T3}, removed is [T1], while the event still carries all of {T2,T3}. An
        // attachment missing from the cache yields no removals.
        var removed = _visibilityCache.GetVisibleTenants(attachmentId)
            .Except(desiredTenantIds)
            .ToArray();
        
        _eventLogAccessor.Add(new AttachmentVisibilityChangedEvent(
            Guid.NewGuid(), DateTime.UtcNow,
            attachmentId,
            desiredTenantIds.ToArray(),
            removed,
            title, subTitle, description
        ));
    }

    public void ScheduleUnassignment(Guid attachmentId, IReadOnlyCollection<Guid> unassignedTenantIds)
    {
        // Unassignment carries no text, so empty strings fill the title, subtitle and description.
        _eventLogAccessor.Add(new AttachmentVisibilityChangedEvent(
            Guid.NewGuid(), DateTime.UtcNow,
            attachmentId,
            [],
            unassignedTenantIds.ToArray(),
            string.Empty, string.Empty, string.Empty
        ));
    }
}
