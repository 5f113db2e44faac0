/*
 * Immutable outbox record holding a typed data payload; ProcessedDate defaults to null.
 */
using System;

namespace JalraRex.MasterDB
{
    public record MasterOutboxMessage(Guid Id, DateTime OccurredOn, string Type, string Data, DateTime? ProcessedDate = null);
}
