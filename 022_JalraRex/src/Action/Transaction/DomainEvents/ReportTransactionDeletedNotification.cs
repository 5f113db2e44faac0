/*
 * Notification carrying a deletion event built from its four arguments, and each instance gets its
 * own new Guid.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace JalraRex.Action.Transaction.DomainEvents;

public record ReportTransactionDeletedNotification(
    Guid tenantId, 
    Guid reportId, 
    Guid transactionId, 
    string emittedBy)
    : DomainEventNotificationBase<ReportTransactionDeletedDomainEvent>(Guid.NewGuid(), new (tenantId, reportId, transactionId, emittedBy));
