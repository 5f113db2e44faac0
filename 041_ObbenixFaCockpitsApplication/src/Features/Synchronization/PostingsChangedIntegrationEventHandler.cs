/*
 * Turns a postings-changed integration event into a queued sync request for the event's tenant,
 * without doing the sync itself.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.PostingsStream;
using Obbenix.Fa.LegacyServer.IntegrationEvents;

namespace Obbenix.Fa.Cockpits.Application.Features.Synchronization;

internal class PostingsChangedIntegrationEventHandler(ITenantSyncPostingQueue syncQueue) : IIntegrationEventHandler<PostingsChangedIntegrationEvent>
{
    private readonly ITenantSyncPostingQueue _syncQueue = syncQueue;

    public Task Handle(PostingsChangedIntegrationEvent @event, CancellationToken cancellation)
    {
        // The queue's task is returned directly, so failures surface to the event bus.
        return _syncQueue.Enqueue(@event.TenantId, "Cockpit-posting-sync", cancellation);
    }
}
