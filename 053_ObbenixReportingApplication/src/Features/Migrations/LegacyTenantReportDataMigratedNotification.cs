/*
 * Defines the notification that wraps a tenant's legacy report data migration domain event, and
 * the handler that publishes it to the events bus as an integration event.
 */
using MediatR;
using Microsoft.AspNetCore.SignalR;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.SignalR;
using Obbenix.Fa.Reporting.IntegrationEvents;
using Obbenix.Reporting.Application.Domain.Migrations.DomainEvents;

namespace Obbenix.Reporting.Application.Features.Migrations;
/// <summary>
/// Id and DomainEvent are handed unchanged to the base record's constructor, and the handler reads
/// DomainEvent back from the notification.
/// </summary>
public record LegacyTenantReportDataMigratedNotification(Guid Id, LegacyTenantReportDataMigrtedDomainEvent DomainEvent)
    : DomainEventNotificationBase<LegacyTenantReportDataMigrtedDomainEvent>(Id, DomainEvent);
internal sealed class LegacyTenantReportDataMigratedNotificationHandler
    : INotificationHandler<LegacyTenantReportDataMigratedNotification>
{
    private readonly IEventsBus _eventBus;
    public LegacyTenantReportDataMigratedNotificationHandler(IEventsBus eventBus) => _eventBus = eventBus;
    /// <summary>
    /// Builds the event from a new Guid, the domain event's DateOccurred and its TenantId. The
    /// publish task is returned without being awaited, so any failure reaches the caller.
    /// </summary>
    public Task Handle(LegacyTenantReportDataMigratedNotification notification, CancellationToken cancellationToken)
        => _eventBus.Publish(
            new LegacyTenantReportsDataMigratedIntegrationEvent(
                Guid.NewGuid(),
                notification.DomainEvent.DateOccurred,
                notification.DomainEvent.TenantId),
            cancellationToken);
}
