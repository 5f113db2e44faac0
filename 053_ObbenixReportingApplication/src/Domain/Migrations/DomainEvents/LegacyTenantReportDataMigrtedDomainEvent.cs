/*
 * Domain event carrying only the tenant Guid given at construction.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.Migrations.DomainEvents;

public class LegacyTenantReportDataMigrtedDomainEvent(Guid tenantId) : DomainEvent
{
    public Guid TenantId { get; } = tenantId;
}
