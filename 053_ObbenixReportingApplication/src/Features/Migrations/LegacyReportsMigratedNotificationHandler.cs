/*
 * Turns the in-process notification raised after a legacy database's reports are migrated into a
 * LegacyReportsMigratedIntegrationEvent on the events bus. The event carries the domain event's
 * occurrence time and its DbId.
 */
using MediatR;
using Microsoft.AspNetCore.SignalR;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.SignalR;
using Obbenix.Fa.Reporting.IntegrationEvents;
using Obbenix.Reporting.Application.Domain.Migrations.DomainEvents;

namespace Obbenix.Reporting.Application.Features.Migrations;
internal sealed class LegacyReportsMigratedNotificationHandler : INotificationHandler<LegacyReportsMigratedNotification>
{
    private readonly IEventsBus _eventBus;
    public LegacyReportsMigratedNotificationHandler(IEventsBus eventBus) => _eventBus = eventBus;
    /// <summary>
    /// Each call creates a new event Guid, so handling the same notification twice publishes two
    /// events with different ids.
    /// </summary>
    public Task Handle(LegacyReportsMigratedNotification notification, CancellationToken cancellationToken)
        => _eventBus.Publish(
            new LegacyReportsMigratedIntegrationEvent(
                Guid.NewGuid(),
                notification.DomainEvent.DateOccurred,
                notification.DomainEvent.DbId),
            cancellationToken);
}
