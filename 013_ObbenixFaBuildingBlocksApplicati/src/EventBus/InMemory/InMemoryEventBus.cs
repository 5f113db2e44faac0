/*
 * In-memory event bus for the whole process: each handler is stored with the full name of the
 * event type it subscribed for. Publish finds subscribers by the full name of the event's runtime
 * type and awaits them one after another. The single shared Instance holds every subscription, so
 * a handler subscribed through any client receives events from every publisher in the process.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.EventBus.InMemory;

public class InMemoryEventBus
{
    public static InMemoryEventBus Instance { get; } = new InMemoryEventBus();
    /// <summary>
    /// Duplicates are kept, so a handler subscribed twice runs twice for each event.
    /// </summary>
    private readonly List<HandlerSubscription> _handlers;

    private InMemoryEventBus()
    {
        _handlers = [];
    }

    public void Subscribe<T>(IIntegrationEventHandler<T> handler)
        where T : IntegrationEvent
    {
        _handlers.Add(new HandlerSubscription(handler, typeof(T).FullName 
                                                       ?? throw new ArgumentException("Cannot resolve full name")));
    }

    public async Task Publish<T>(T @event, CancellationToken cancellationToken)
        where T : IntegrationEvent
    {
        // This uses the runtime type, not T, so an event passed as IntegrationEvent still reaches
        // handlers subscribed for its concrete derived type, while handlers subscribed for a base
        // type never receive derived events.
        var eventType = @event.GetType();
        var handlers = _handlers
            .Where(x => x.EventName == eventType.FullName).ToList();
        // Handlers run in subscription order, and an exception from one stops the rest.
        foreach (var handler in handlers)
        {
            // A matched handler that is not an IIntegrationEventHandler<T> for the static T is
            // invoked through the handler interface for the runtime event type.
            if (handler.Handler is IIntegrationEventHandler<T> concreteHandler)
            {
                await concreteHandler.Handle(@event,cancellationToken);
            }
            else
            {
                var handlerType = typeof(IIntegrationEventHandler<>).MakeGenericType(eventType);
                if (handlerType.IsInstanceOfType(handler.Handler))
                {
                    await (Task)handlerType.GetMethod("Handle")!
                        .Invoke(handler.Handler, new object[] { @event, cancellationToken })!;
                }
            }
        }
    }

    private class HandlerSubscription
    {
        public IIntegrationEventHandler Handler { get; }
        public string EventName { get; }
    
        public HandlerSubscription(IIntegrationEventHandler handler, string eventName)
        {
            Handler = handler;
            EventName = eventName;
        }
    }
}
