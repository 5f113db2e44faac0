/*
 * Notification wrapping a paid event for the tenant and report, with a freshly generated id.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace JalraRex.Action.Transaction.DomainEvents;

public record ReportTransactionPaidNotification(
    Guid tenantId, 
    Guid reportId)
    : DomainEventNotificationBase<ReportTransactionPaidDomainEvent>(Guid.NewGuid(), new (tenantId, reportId));
