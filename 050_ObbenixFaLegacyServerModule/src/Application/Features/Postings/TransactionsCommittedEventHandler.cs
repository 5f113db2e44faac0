/*
 * Translates two domain notifications into integration events on the event bus. Each handler
 * copies the domain event's occurrence time and tenant id into a new integration event with a
 * fresh Guid id, then returns the bus's publish task.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using JalraRex.Action.Transaction.DomainEvents;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Postings;

internal sealed class PostingsChangedNotificationHandler : INotificationHandler<PostingsChangedNotification>
{
    private readonly IEventsBus _eventBus;

    public PostingsChangedNotificationHandler(IEventsBus eventBus)
    {
        this._eventBus = eventBus;
    }

    public Task Handle(PostingsChangedNotification notification, CancellationToken cancellationToken)
    {
        // A new Guid is drawn on every call, so handling the same notification twice produces two
        // integration events with different ids.
        var integrationEvent = new PostingsChangedIntegrationEvent(Guid.NewGuid(), notification.DomainEvent.DateOccurred, notification.DomainEvent.TenantId);
        // The publish task is returned without awaiting, so a bus failure surfaces to whoever
        // awaits this handler.
        return _eventBus.Publish(integrationEvent, cancellationToken);
    }
}

internal sealed class TransactionsCommittedDeletedNotificationHandler : INotificationHandler<TransactionsCommittedDeletedNotification>
{
    private readonly IEventsBus _eventBus;

    public TransactionsCommittedDeletedNotificationHandler(IEventsBus eventBus)
    {
        _eventBus = eventBus;
    }

    public Task Handle(TransactionsCommittedDeletedNotification notification, CancellationToken cancellationToken)
    {
        // Same mapping as for postings changes, with the deleted-transactions integration event
        // type.
        var integrationEvent = new TransactionsCommittedDeletedIntegrationEvent(Guid.NewGuid(), notification.DomainEvent.DateOccurred, notification.DomainEvent.TenantId);
        return _eventBus.Publish(integrationEvent, cancellationToken);
    }
}
