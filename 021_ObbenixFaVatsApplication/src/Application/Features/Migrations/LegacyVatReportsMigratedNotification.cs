/*
 * Handles the notification wrapping a legacy VAT report migration domain event by publishing a
 * matching integration event on the event bus, carrying the domain event's occurrence date and
 * tenant.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.Vats.Domain.DomainEvents;
using Obbenix.Fa.Vats.IntegrationEvents;

namespace Obbenix.Fa.Vats.Application.Application.Features.Migrations;

public record LegacyVatReportsMigratedNotification(
    Guid Id,
    LegacyVatReportsMigrtedDomainEvent DomainEvent)
    : DomainEventNotificationBase<LegacyVatReportsMigrtedDomainEvent>(Id, DomainEvent);

internal sealed class LegacyVatReportsMigratedNotificationHandler : INotificationHandler<LegacyVatReportsMigratedNotification>
{
    private readonly IEventsBus _eventBus;

    public LegacyVatReportsMigratedNotificationHandler(IEventsBus eventBus)
    {
        _eventBus = eventBus;
    }

    public Task Handle(LegacyVatReportsMigratedNotification notification, CancellationToken cancellationToken)
    {
        // A new Guid per call gives each published integration event its own id; the publish task
        // is returned without awaiting.
        return _eventBus.Publish(
            new LegacyVatReportMigratedIntegrationEvent(
                Guid.NewGuid(),
                notification.DomainEvent.DateOccurred,
                notification.DomainEvent.TenantId),
            cancellationToken);
    }
}
