/*
 * Turns a report-type domain event into an event-log entry and hands it to the event-log accessor.
 * The entry carries the occurrence time, the report's raw id and the type's id.
 */
using MediatR;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Domain.Reports.DomainEvents;
using Obbenix.Reporting.Application.EventLog.Events;

namespace Obbenix.Reporting.Application.Features.Reports;

internal sealed class ReportTypeChangedNotificationHandler : INotificationHandler<ReportTypeChangedDomainEvent>
{
    private readonly IEventLogAccessor _eventLogAccessor;

    public ReportTypeChangedNotificationHandler(IEventLogAccessor eventLogAccessor)
    {
        _eventLogAccessor = eventLogAccessor;
    }

    public Task Handle(ReportTypeChangedDomainEvent notification, CancellationToken cancellationToken)
    {
        // A new Guid is made on each call, so handling the same notification twice gives two
        // entries with different ids.
        var eventLog = new ReportTypeChangedEvent(Guid.NewGuid(),
            notification.DateOccurred,
            notification.ReportId.Value,
            notification.ReportType.Id);

        _eventLogAccessor.Add(eventLog);

        return Task.CompletedTask;
    }
}
