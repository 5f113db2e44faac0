/*
 * Lets the outbox processor run only until one call to Process returns. Later calls on the same
 * instance do nothing.
 */
using Obbenix.Fa.Vats.Application.Application.Common.Interfaces;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Outbox;

internal class OutboxProcessingTrigger : IOutboxProcessingTrigger
{
    private readonly IOutboxProcessor _outboxProcessor;
    private bool _triggered;

    public OutboxProcessingTrigger(IOutboxProcessor outboxProcessor)
    {
        _outboxProcessor = outboxProcessor;
    }

    public void Trigger(CancellationToken cancellationToken)
    {
        if (!_triggered)
        {
            _outboxProcessor.Process(cancellationToken);
            // This is set after Process returns, so if Process throws, the next Trigger call runs
            // it again.
            _triggered = true;
        }
    }
}
