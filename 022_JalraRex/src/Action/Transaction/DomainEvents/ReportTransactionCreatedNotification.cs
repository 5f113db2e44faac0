/*
 * Wraps a report-transaction-created domain event, built from the three ids, in a notification
 * with a fresh Guid.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace JalraRex.Action.Transaction.DomainEvents;

public record ReportTransactionCreatedNotification(
    Guid tenantId, 
    Guid reportId, 
    Guid transactionId)
    : DomainEventNotificationBase<ReportTransactionCreatedDomainEvent>(Guid.NewGuid(), new (tenantId, reportId, transactionId));
