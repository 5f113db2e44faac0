/*
 * Connects IEventsBus to the shared in-memory bus: Publish logs the event's runtime type name and
 * forwards it to InMemoryEventBus.Instance. Subscribe registers there and ignores queuePrefix.
 * StartConsuming does nothing because delivery already happens inside Publish.
 */
using Microsoft.Extensions.Logging;

namespace Obbenix.Fa.BuildingBlocks.Application.EventBus.InMemory;

public class InMemoryEventBusClient : IEventsBus
{
    private readonly ILogger _logger;
    public InMemoryEventBusClient(ILogger logger)
    {
        _logger = logger;
    }
    public void Dispose()
    {
        GC.SuppressFinalize(this);
    }

    public async Task Publish<T>(T @event, CancellationToken cancellationToken) where T : IntegrationEvent
    {
        _logger.LogInformation("Publishing {Event}", @event.GetType().FullName);
        await InMemoryEventBus.Instance.Publish(@event, cancellationToken);
    }

    public void Subscribe<T>(string queuePrefix, IIntegrationEventHandler<T> handler) where T : IntegrationEvent
    {
        InMemoryEventBus.Instance.Subscribe(handler);
    }

    public void StartConsuming()
    {
    }
}
