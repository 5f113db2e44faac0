using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Common.Interfaces.TenantDb;

/// <summary>
/// Collects notifications in the current tenant's database for later delivery.
/// </summary>
public interface ITenantOutbox
{
	void Add(IDomainEventNotification<DomainEvent> notification);
}
