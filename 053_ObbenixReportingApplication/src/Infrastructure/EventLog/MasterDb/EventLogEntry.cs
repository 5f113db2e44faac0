/*
 * One stored event: its sequence, id, type name, JSON payload and two UTC times.
 */
namespace Obbenix.Reporting.Application.Infrastructure.EventLog.MasterDb;

public record EventLogEntry(
    long Sequence,
    Guid EventId,
    string EventType,
    string Payload,
    DateTime OccurredAtUtc,
    DateTime CreatedAtUtc
);
