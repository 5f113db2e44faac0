/*
 * Notification wrapping an unpaid event for the tenant and report, with a freshly generated id.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace JalraRex.Action.Transaction.DomainEvents;

public record ReportTransactionUnpaidNotification(
    Guid tenantId, 
    Guid reportId)
    : DomainEventNotificationBase<ReportTransactionUnpaidDomainEvent>(Guid.NewGuid(), new (tenantId, reportId));
