/*
 * Immutable domain event marking a report's transaction as unpaid, the counterpart of the paid
 * event, with the same two ids.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace JalraRex.Action.Transaction.DomainEvents;

public class ReportTransactionUnpaidDomainEvent : DomainEvent
{
    public ReportTransactionUnpaidDomainEvent(Guid tenantId, Guid reportId)
    {
        TenantId = tenantId;
        ReportId = reportId;
    }

    public Guid TenantId { get; }

    public Guid ReportId { get; }
}
