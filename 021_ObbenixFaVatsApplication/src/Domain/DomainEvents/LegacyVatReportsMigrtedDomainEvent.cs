/*
 * Domain event whose only payload is a tenant id, which stays settable after construction.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Fa.Vats.Domain.DomainEvents;

public class LegacyVatReportsMigrtedDomainEvent : DomainEvent
{
	public Guid TenantId { get; set; }

	public LegacyVatReportsMigrtedDomainEvent(Guid tenantId)
	{
		TenantId = tenantId;
	}
}
