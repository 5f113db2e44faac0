/*
 * Defines a domain event that carries the identifier of a verified tenant, and a notification
 * record that wraps a new event for that tenant under a freshly generated Guid.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace JalraRex.Action.Global.DomainEvents
{
    public class TenantVerifiedDomainEvent
                                               : DomainEvent
    {
        public TenantVerifiedDomainEvent(Guid tenantId)
            => TenantId = tenantId;

        public Guid TenantId { get; set; }

    }
    public record TenantVerifiedNotification(Guid tenantId)
                                               : DomainEventNotificationBase<TenantVerifiedDomainEvent>(Guid.NewGuid(), new TenantVerifiedDomainEvent(tenantId));

}
