/*
 * Converts a domain-event notification into an OutboxMessage and adds it to the
 * ReportingDbContext's OutboxMessages set. Nothing is saved here, so the message is persisted only
 * when the caller saves the context.
 */
namespace Obbenix.Reporting.Application.Infrastructure.Outbox.MasterDb;

using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

public class OutboxAccessor : IOutbox
{
    private readonly ReportingDbContext _context;
    private readonly IDomainNotificationsMapper _domainNotificationsMapper;

    public OutboxAccessor(ReportingDbContext context, IDomainNotificationsMapper domainNotificationsMapper)
    {
        _context = context;
        _domainNotificationsMapper = domainNotificationsMapper;
    }

    public void Add(IDomainEventNotification<DomainEvent> notification)
    {
        // The mapper decides which notification types go to the outbox, and an unmapped type
        // returns null.
        var notificationName = _domainNotificationsMapper.GetName(notification.GetType());

        if (notificationName == null)
        {
            // Unmapped notifications are dropped without a log entry or an exception.
            return;
        }

        // Serializing with the runtime type includes the concrete notification's properties, not
        // only those declared on the interface.
        var serializedData = JsonSerializer.Serialize(notification, notification.GetType());

        // The message reuses the notification's Id and the event's DateOccurred, so the stored
        // record lines up with the originating event.
        var outboxMessage = new OutboxMessage(
            notification.Id,
            notification.DomainEvent.DateOccurred,
            notificationName,
            serializedData,
            null);

        _context.OutboxMessages.Add(outboxMessage);
    }
}
