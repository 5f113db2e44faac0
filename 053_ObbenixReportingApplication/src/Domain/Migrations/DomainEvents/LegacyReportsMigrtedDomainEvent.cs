/*
 * Domain event carrying only the DbId string given at construction.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.Migrations.DomainEvents;

public class LegacyReportsMigrtedDomainEvent(string dbId) : DomainEvent
{
    public string DbId { get; } = dbId;
}
