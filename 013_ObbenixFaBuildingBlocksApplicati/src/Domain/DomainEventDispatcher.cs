/*
 * Publishes domain events in-process through MediatR and queues their notifications in an optional
 * outbox. Only unpublished events are taken, and each is marked published before any publish call,
 * so a repeat Dispatch of the same events skips them. Notifications are built first, then events
 * are published, then notifications go to the outbox. A publish that throws therefore leaves this
 * batch out of the outbox while its events stay marked.
 */
using MediatR;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;

namespace Obbenix.Fa.BuildingBlocks.Application.Domain;

public class DomainEventDispatcher : IDomainEventDispatcher
{
    private readonly ILogger _logger;
    private readonly IMediator _mediator;
    private readonly IOutbox _outbox;
    private readonly IDomainEventsNotificationsFactory _notificationsFactory;
    public DomainEventDispatcher(
        ILogger logger,
        IMediator mediator,
        IDomainEventsNotificationsFactory domainEventsNotificationsFactory,
        IOutbox outbox = null)
    {
	    _logger = logger;
        _mediator = mediator;
        _notificationsFactory = domainEventsNotificationsFactory;   
        _outbox = outbox;
    }

    public async Task Dispatch(IEnumerable<DomainEvent> events)
    {
	    // ToList takes a snapshot, so setting IsPublished below does not shrink the list being
	    // walked.
	    var domainEvents = events.Where(x => x.IsPublished == false).ToList();
        var notifications = new List<IDomainEventNotification<DomainEvent>>();
        foreach (var domainEvent in domainEvents)
        {
	        domainEvent.IsPublished = true;
	        if (_notificationsFactory.TryCreateEventNotification(domainEvent, out var notification))
	        {
		        notifications.Add(notification);
	        }
        }

        foreach (var domainEvent in domainEvents)
        {
	        _logger.LogTrace("Publishing domain event. Event - {event}", domainEvent.GetType().Name);
	        await _mediator.Publish(domainEvent);
        }

        foreach (var notification in notifications)
        {
	        // Without an outbox the notifications are dropped.
	        _outbox?.Add(notification);
        }
    }
}
