using System.Threading;

namespace Obbenix.Fa.Vats.Application.Application.Common.Interfaces;

/// <summary>
/// Drains the transactional outbox: reads pending messages, publishes them, and
/// marks them dispatched or failed. Invoked by the single host background service
/// (BuildingBlocks.TransactionalOutbox), which must be the only caller so that no
/// message is processed by two workers at once.
/// </summary>
internal interface IOutboxProcessor
{
    /// <summary>
    /// Synchronous. With the default token the run cannot be cancelled, so the host should pass its
    /// stopping token.
    /// </summary>
    public void Process(CancellationToken cancellationToken = default);
}
