/*
 * Domain event carrying a tenant id and a VAT report id, set by the constructor and still writable
 * afterwards.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Fa.Vats.Domain.DomainEvents;

public class VatReportSavedDomainEvent : DomainEvent
{
	public Guid TenantId { get; set; }
	public Guid VatReportId { get; set; }

	public VatReportSavedDomainEvent(Guid tenantId, Guid vatReportId)
	{
		TenantId = tenantId;
		VatReportId = vatReportId;
	}
}
