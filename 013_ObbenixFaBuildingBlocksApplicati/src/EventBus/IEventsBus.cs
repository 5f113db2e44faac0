/*
 * Integration event bus contract: publish events, register handlers under a queue prefix, and
 * start consuming.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.EventBus;

public interface IEventsBus
{
    Task Publish<T>(T @event, CancellationToken cancellationToken) where T : IntegrationEvent;
    void Subscribe<T>(string queuePrefix, IIntegrationEventHandler<T> handler) where T : IntegrationEvent;
    void StartConsuming();
}
