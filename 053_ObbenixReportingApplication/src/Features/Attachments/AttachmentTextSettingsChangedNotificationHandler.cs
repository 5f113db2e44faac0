/*
 * Turns an attachment text-settings domain event into an AttachmentRenamedEvent, the event
 * AttachmentRenamedEventHandler consumes, copying title, subtitle and description with a new event
 * id and the domain event's time.
 */
using MediatR;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Domain.Attachments.Events;
using Obbenix.Reporting.Application.EventLog.Events;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class AttachmentTextSettingsChangedNotificationHandler(IEventLogAccessor eventLogAccessor)
    : INotificationHandler<AttachmentTextSettingsChangedDomainEvent>
{
    public Task Handle(AttachmentTextSettingsChangedDomainEvent notification, CancellationToken cancellationToken)
    {
        eventLogAccessor.Add(new AttachmentRenamedEvent(Guid.NewGuid(), notification.DateOccurred, notification.AttachmentId.Value,
            notification.Title, notification.SubTitle, notification.Description));

        return Task.CompletedTask;
    }
}
