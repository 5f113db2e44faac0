namespace Obbenix.Fa.BuildingBlocks.Application.EventBus;

/// <summary>
/// Typed handler for one integration event type.
/// </summary>
public interface IIntegrationEventHandler<in TIntegrationEvent> : IIntegrationEventHandler
    where TIntegrationEvent : IntegrationEvent
{
    Task Handle(TIntegrationEvent @event, CancellationToken cancellation);
}
