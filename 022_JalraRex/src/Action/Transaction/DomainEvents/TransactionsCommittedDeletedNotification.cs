/*
 * Notification wrapping a tenant's committed-transactions-deleted event, and each instance gets a
 * new Guid.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace JalraRex.Action.Transaction.DomainEvents;

public record TransactionsCommittedDeletedNotification(Guid tenantId) : DomainEventNotificationBase<TransactionsCommittedDeletedDomainEvent>(Guid.NewGuid(), new TransactionsCommittedDeletedDomainEvent(tenantId));
