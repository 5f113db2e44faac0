/*
 * Immutable domain event marking a report's transaction as paid, and it identifies only the tenant
 * and the report.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace JalraRex.Action.Transaction.DomainEvents;

public class ReportTransactionPaidDomainEvent : DomainEvent
{
    public ReportTransactionPaidDomainEvent(Guid tenantId, Guid reportId)
    {
        TenantId = tenantId;
        ReportId = reportId;
    }

    public Guid TenantId { get; }

    public Guid ReportId { get; }
}
