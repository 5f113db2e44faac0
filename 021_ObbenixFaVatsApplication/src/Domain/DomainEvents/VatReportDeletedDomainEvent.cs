/*
 * Domain event naming one VAT report by id within a tenant; both ids are set by the constructor
 * and stay writable.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Fa.Vats.Domain.DomainEvents;

public class VatReportDeletedDomainEvent : DomainEvent
{
	public Guid TenantId { get; set; }
	public Guid VatReportId { get; set; }

	public VatReportDeletedDomainEvent(Guid tenantId, Guid vatReportId)
	{
		TenantId = tenantId;
		VatReportId = vatReportId;
	}
}
