using System.Threading;

namespace Obbenix.Fa.Vats.Application.Application.Common.Interfaces;

/// <summary>
/// Signal that the outbox has new work queued. The bus-serving host
/// (the Transactional Outbox background service) awaits this signal in place of a
/// poll-idle interval, so freshly committed messages ship immediately and the
/// service burns no CPU on empty polls. The signal only schedules work; the outbox
/// rows remain the durable record.
/// </summary>
internal interface IOutboxProcessingTrigger
{
    // Non-blocking. If the wake-up slot is already pending it collapses; never
    // block the request that committed the message.
    public void Trigger(CancellationToken cancellationToken);
}
