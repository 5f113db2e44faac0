/*
 * Turns domain event notifications into outbox rows for the current tenant. The notification's
 * runtime type is looked up in the notifications mapper, and only types that get a name are
 * serialized to JSON. Each of those becomes a TenantOutboxMessage with the tenant's external and
 * internal ids, the notification id and the event's occurrence time.
 */
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Outbox;

public class OutboxAccessor : IOutbox
{
    private readonly VatDbContext _context;
    private readonly ICurrentTenantIdentityAccessor _currentTenantIdentityAccessor;
    private readonly IDomainNotificationsMapper _domainNotificationsMapper;

    public OutboxAccessor(VatDbContext context, ICurrentTenantIdentityAccessor currentTenantIdentityAccessor,
        IDomainNotificationsMapper domainNotificationsMapper)
    {
        _context = context;
        _currentTenantIdentityAccessor = currentTenantIdentityAccessor;
        _domainNotificationsMapper = domainNotificationsMapper;
    }

    public void Add(IDomainEventNotification<DomainEvent> notification)
    {
        var type = _domainNotificationsMapper.GetName(notification.GetType());
        // A null name means the type has no mapping, so the notification is dropped without an
        // error or an outbox row.
        if (type != null)
        {
            // Serializing with the runtime type keeps the derived notification's own properties in
            // the JSON.
            var data = JsonSerializer.Serialize(notification, notification.GetType());

            var outboxMessage = new TenantOutboxMessage
            (
                ExternalTenantId.Of(_currentTenantIdentityAccessor.TenantIdentity.ExternalId),
                TenantId.Of(_currentTenantIdentityAccessor.TenantIdentity.InternalId),
                notification.Id,
                notification.DomainEvent.DateOccurred,
                type,
                data,
                null);

            // This only stages the row in the DbContext; nothing is written until that context
            // saves.
            _context.OutboxMessages.Add(outboxMessage);
        }
    }
}
