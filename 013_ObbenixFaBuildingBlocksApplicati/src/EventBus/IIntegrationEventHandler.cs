namespace Obbenix.Fa.BuildingBlocks.Application.EventBus;

/// <summary>
/// Common type of all integration event handlers, under which the event bus keeps its subscriptions.
/// </summary>
public interface IIntegrationEventHandler
{
}

/// <summary>
/// Typed handler for one integration event type.
/// </summary>
public interface IIntegrationEventHandler<in TIntegrationEvent> : IIntegrationEventHandler
    where TIntegrationEvent : IntegrationEvent
{
    Task Handle(TIntegrationEvent @event, CancellationToken cancellation);
}
