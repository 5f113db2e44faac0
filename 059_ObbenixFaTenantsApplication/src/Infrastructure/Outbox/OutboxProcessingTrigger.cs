using Obbenix.Fa.Tenants.Application.Application.Common.Interfaces;

namespace Obbenix.Fa.Tenants.Application.Infrastructure.Outbox;

internal class OutboxProcessingTrigger(IOutboxProcessor outboxProcessor) : IOutboxProcessingTrigger
{
    private bool _triggered;

    /// <summary>
    /// Processing starts at most once per instance (one per scope); later calls do nothing.
    /// </summary>
    public void Trigger(CancellationToken cancellationToken)
    {
        if (!_triggered)
        {
            outboxProcessor.Process(cancellationToken);
            _triggered = true;
        }
    }
}
