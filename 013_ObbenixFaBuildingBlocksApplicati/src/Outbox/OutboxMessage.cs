/*
 * Outbox entry record holding id, occurrence time, type, data text and an optional processed time.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Outbox;

public record OutboxMessage(
    Guid Id,
    DateTime OccurredOn,
    string Type,
    string Data,
    DateTime? ProcessedDate
);
