/*
 * Wraps the legacy reports migrated domain event in a notification record, passing its id and
 * event to the shared notification base.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Migrations.DomainEvents;

namespace Obbenix.Reporting.Application.Features.Migrations;

public record LegacyReportsMigratedNotification(
    Guid Id,
    LegacyReportsMigrtedDomainEvent DomainEvent
) : DomainEventNotificationBase<LegacyReportsMigrtedDomainEvent>(Id, DomainEvent)
{
}
