namespace Obbenix.Reporting.Application.Infrastructure.Outbox.TenantDb;

using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces.TenantDb;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

/// <summary>
/// Tenant-database counterpart of OutboxAccessor: stages the notification in the tenant's
/// OutboxMessages, marked with the current tenant.
/// </summary>
public class TenantOutboxAccessor : ITenantOutbox
{
    private readonly TenantReportingDbContext _context;
    private readonly IDomainNotificationsMapper _domainNotificationsMapper;
    private readonly ICurrentTenantIdentityAccessor _tenantIdentityAccessor;

    public TenantOutboxAccessor(TenantReportingDbContext context, IDomainNotificationsMapper domainNotificationsMapper,
        ICurrentTenantIdentityAccessor tenantIdentityAccessor)
    {
        _context = context;
        _domainNotificationsMapper = domainNotificationsMapper;
        _tenantIdentityAccessor = tenantIdentityAccessor;
    }

    public void Add(IDomainEventNotification<DomainEvent> notification)
    {
        var notificationName = _domainNotificationsMapper.GetName(notification.GetType());

        // A notification with no mapped name is dropped without error and never reaches the
        // outbox.
        if (notificationName == null)
        {
            return;
        }

        // Serializing by runtime type keeps the properties of the concrete notification, not only
        // those of the interface.
        var serializedData = JsonSerializer.Serialize(notification, notification.GetType());
        var tenant = _tenantIdentityAccessor.TenantIdentity;

        // This only adds the message to the context. It is written when the caller saves, together
        // with the caller's other changes, under both the external and the internal tenant id.
        _context.OutboxMessages.Add(new TenantOutboxMessage(
            notification.Id,
            notification.DomainEvent.DateOccurred,
            notificationName,
            serializedData,
            null,
            ExternalTenantId.Of(tenant.ExternalId),
            TenantId.Of(tenant.InternalId)));
    }
}
