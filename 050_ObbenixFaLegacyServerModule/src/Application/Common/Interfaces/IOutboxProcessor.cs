namespace Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

/// <summary>
/// Publishes the domain events stored in the outbox of every tenant database.
/// </summary>
public interface IOutboxProcessor
{
    /// <summary>
    /// Starts a pass in the background; a call during a running pass queues one more.
    /// </summary>
    void Process(CancellationToken cancellationToken = default);

    /// <summary>
    /// Runs one pass over all tenant databases.
    /// </summary>
    Task Execute(CancellationToken cancellationToken);
}
