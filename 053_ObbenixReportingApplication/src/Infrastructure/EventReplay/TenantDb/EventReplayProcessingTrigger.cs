namespace Obbenix.Reporting.Application.Infrastructure.EventReplay.TenantDb;

using Obbenix.Reporting.Application.Common.Interfaces.TenantDb;

/// <summary>
/// Fires the per-tenant event replay in the background, off the caller's
/// call chain.
/// </summary>
internal class EventReplayProcessingTrigger : IEventReplayProcessingTrigger
{
    private readonly IEventReplayProcessor _eventReplayProcessor;

    public EventReplayProcessingTrigger(IEventReplayProcessor eventReplayProcessor)
    {
        _eventReplayProcessor = eventReplayProcessor;
    }

    /// <summary>
    /// Returns at once; the task is discarded, so the caller cannot await completion or see
    /// failures beyond what Process logs.
    /// </summary>
    public void Trigger(Guid tenantId, CancellationToken cancellationToken = default)
    {
        _ = Task.Run(async () =>
        {
            await _eventReplayProcessor.Process(tenantId, cancellationToken);
        });
    }
}
