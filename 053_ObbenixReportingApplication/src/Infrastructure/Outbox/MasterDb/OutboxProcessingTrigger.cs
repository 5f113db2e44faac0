/*
 * Forwards to the outbox processor at most once per trigger instance, and later Trigger calls on
 * that instance do nothing.
 */
namespace Obbenix.Reporting.Application.Infrastructure.Outbox.MasterDb;

using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;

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
            // The flag is set only after Process returns, so if Process throws, a later Trigger
            // call tries again.
            _triggered = true;
        }
    }
}
