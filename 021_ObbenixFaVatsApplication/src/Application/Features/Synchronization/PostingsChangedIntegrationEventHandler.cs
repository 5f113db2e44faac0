/*
 * Reacts to a postings-changed event by putting the tenant on a sync queue instead of
 * synchronizing inline, so the handler finishes as soon as the enqueue does.
 */
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.PostingsStream;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Application.Features.Synchronization;

internal class PostingsChangedIntegrationEventHandler : IIntegrationEventHandler<PostingsChangedIntegrationEvent>
{
	private readonly ITenantSyncPostingQueue _syncQueue;

	public PostingsChangedIntegrationEventHandler(
	ITenantSyncPostingQueue syncQueue)
	{
		_syncQueue = syncQueue;
	}

	/// <summary>
	/// Only the tenant id is taken from the event; the label and token go to the queue unchanged.
	/// </summary>
	public Task Handle(PostingsChangedIntegrationEvent @event, CancellationToken cancellation)
		=> _syncQueue.Enqueue(@event.TenantId, "Vat-posting-sync", cancellation);
}
