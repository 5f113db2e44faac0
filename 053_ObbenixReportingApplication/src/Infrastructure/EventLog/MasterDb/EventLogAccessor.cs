/*
 * Converts an integration event into an EventLogEntry row and adds it to the reporting context's
 * EventLog set. It stores the runtime type's full name alongside a JSON payload. Nothing is saved
 * here; the entry only joins the context's pending changes.
 */
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Infrastructure.EventLog.MasterDb;

public class EventLogAccessor : IEventLogAccessor
{
    private readonly ReportingDbContext _context;
    private readonly ILogger _logger;

    public EventLogAccessor(ReportingDbContext context, ILogger logger)
    {
        _context = context;
        _logger = logger;
    }

    public void Add(IntegrationEvent integrationEvent)
    {
        // FullName can be null for some runtime types. Throwing here stops the method before
        // anything is added to the context.
        var eventType = integrationEvent.GetType().FullName
                        ?? throw new InvalidOperationException("Event type full name cannot be null");

        // Serialize the event with its runtime type to avoid polymorphic deserialization issues
        var payload = JsonSerializer.Serialize(integrationEvent, integrationEvent.GetType(), new JsonSerializerOptions());

        var entry = new EventLogEntry(
            Sequence: 0, // Auto-increment identity
            EventId: integrationEvent.Id,
            EventType: eventType,
            Payload: payload,
            OccurredAtUtc: integrationEvent.OccurredOn,
            CreatedAtUtc: DateTime.UtcNow
        );

        _context.EventLog.Add(entry);
        _logger.LogDebug(
            "[EventLog] Event {EventType} (ID: {EventId}) written to event log",
            eventType,
            integrationEvent.Id);
    }
}
