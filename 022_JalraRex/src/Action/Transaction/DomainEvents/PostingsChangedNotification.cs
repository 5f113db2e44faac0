using System;

namespace JalraRex.Action.Transaction.DomainEvents
{
    /// <summary>
    /// Raised for a tenant when postings change, so handlers can react to it.
    /// </summary>
    public class PostingsChangedDomainEvent(Guid tenantId) : Obbenix.Fa.BuildingBlocks.Application.Domain.DomainEvent
    {
        /// <summary>
        /// TenantId is settable, unlike the ReportTransactionCreated event, whose properties are
        /// read-only.
        /// </summary>
        public Guid TenantId { get; set; } = tenantId;
    }

    /// <summary>
    /// Wraps a PostingsChangedDomainEvent of the tenant for notification dispatch.
    /// </summary>
    public record PostingsChangedNotification(Guid tenantId) : Obbenix.Fa.BuildingBlocks.Application.Domain.DomainEventNotificationBase<PostingsChangedDomainEvent>(Guid.NewGuid(), new PostingsChangedDomainEvent(tenantId));
}
