/*
 * Domain event that carries only a tenant id, and unlike its sibling events its TenantId can be
 * reassigned after construction.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace JalraRex.Action.Transaction.DomainEvents;

public class TransactionsCommittedDeletedDomainEvent : DomainEvent
{
    public TransactionsCommittedDeletedDomainEvent(Guid tenantId)
    {
        TenantId = tenantId;
    }

    public Guid TenantId { get; set; }
}
