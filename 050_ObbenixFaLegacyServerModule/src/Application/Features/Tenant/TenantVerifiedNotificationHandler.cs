/*
 * Turns the in-process tenant-verified notification into a TenantVerifiedIntegrationEvent and
 * publishes it on the event bus for other modules.
 */
using MediatR; using Obbenix.Fa.BuildingBlocks.Application.EventBus; using Obbenix.Fa.LegacyServer.IntegrationEvents; using JalraRex.Action.Global.DomainEvents;
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;
/// <summary>
/// <see cref="TenantVerifiedDomainEvent"/>
/// </summary>
public sealed class TenantVerifiedNotificationHandler(IEventsBus eventBus) : INotificationHandler<TenantVerifiedNotification>
{
    private readonly IEventsBus _eventBus = eventBus;

    public Task Handle(TenantVerifiedNotification notification, CancellationToken cancellationToken)
    {
        // Each publish gets a new event id. The occurrence time and tenant id are copied from the
        // domain event, and the Publish task is returned without being awaited.
        return _eventBus.Publish(new TenantVerifiedIntegrationEvent(Guid.NewGuid(), notification.DomainEvent.DateOccurred, notification.DomainEvent.TenantId), cancellationToken);
    }
}
