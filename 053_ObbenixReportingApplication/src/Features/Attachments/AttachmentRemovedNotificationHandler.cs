/*
 * Turns an attachment deletion domain event into an AttachmentRemovedEvent in the event log, with
 * a fresh event id, the domain event's time and the raw attachment Guid.
 */
using MediatR;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Domain.Attachments.Events;
using Obbenix.Reporting.Application.EventLog.Events;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class AttachmentRemovedNotificationHandler(IEventLogAccessor eventLogAccessor)
    : INotificationHandler<AttachmentDeletedDomainEvent>
{
    private readonly IEventLogAccessor _eventLogAccessor = eventLogAccessor;

    public Task Handle(AttachmentDeletedDomainEvent notification, CancellationToken cancellationToken)
    {
        _eventLogAccessor.Add(new AttachmentRemovedEvent(
                Guid.NewGuid(),
                notification.DateOccurred,
                notification.AttachmentId.Value
            )
        );

        // Nothing is awaited, so the handler returns an already completed task.
        return Task.CompletedTask;
    }
}
