namespace Obbenix.Reporting.Application.Features.EventReplay;

/// <summary>
/// Result of processing event replay for a tenant.
/// </summary>
/// <param name="HasMoreEvents">
/// True if there are more unprocessed events in the master log that should be processed.
/// The caller can re-invoke the command to process the next batch.
/// </param>
public record ProcessEventReplayResult(bool HasMoreEvents);
