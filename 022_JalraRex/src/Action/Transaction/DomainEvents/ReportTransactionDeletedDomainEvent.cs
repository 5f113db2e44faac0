/*
 * Immutable domain event recording that a transaction was removed from a report in a tenant,
 * together with the emitter's text.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace JalraRex.Action.Transaction.DomainEvents;

public class ReportTransactionDeletedDomainEvent : DomainEvent
{
    public ReportTransactionDeletedDomainEvent(Guid tenantId, Guid reportId, Guid transactionId, string emittedBy)
    {
        TenantId = tenantId;
        ReportId = reportId;
        TransactionId = transactionId;
        EmittedBy = emittedBy;
    }

    /// <summary>
    /// Caller-supplied text, stored as given without null or empty checks.
    /// </summary>
    public string EmittedBy { get; }

    public Guid TenantId { get; }

    public Guid ReportId { get; }

    public Guid TransactionId { get; }
}
