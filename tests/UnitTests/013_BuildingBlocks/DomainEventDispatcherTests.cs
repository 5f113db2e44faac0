using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;

namespace UnitTests.BuildingBlocks;

public class InvoicePostedEvent : DomainEvent
{
}

public record InvoicePostedNotification(Guid Id, InvoicePostedEvent DomainEvent)
    : DomainEventNotificationBase<InvoicePostedEvent>(Id, DomainEvent);

public class InvoicePostedHandler : INotificationHandler<InvoicePostedEvent>
{
    /// <summary>
    /// Static and shared by every test that dispatches this event, so tests compare against a value
    /// read beforehand. The increment is interlocked for that reason.
    /// </summary>
    public static int Calls;

    public Task Handle(InvoicePostedEvent notification, CancellationToken cancellationToken)
    {
        Interlocked.Increment(ref Calls);
        return Task.CompletedTask;
    }
}

public class DomainEventDispatcherTests
{
    private sealed class ListOutbox : IOutbox
    {
        public List<IDomainEventNotification<DomainEvent>> Added { get; } = [];
        public void Add(IDomainEventNotification<DomainEvent> notification) => Added.Add(notification);
    }

    [Fact]
    public async Task Dispatch_PublishesEachEventOnceAndHandsItsNotificationToTheOutbox()
    {
        // Scanning this assembly is what registers InvoicePostedHandler.
        var mediator = new ServiceCollection()
            .AddMediatR(c => c.RegisterServicesFromAssemblyContaining<DomainEventDispatcherTests>())
            .BuildServiceProvider().GetRequiredService<IMediator>();
        var outbox = new ListOutbox();
        var dispatcher = new DomainEventDispatcher(NullLogger.Instance, mediator,
            new DomainEventsNotificationsFactory(typeof(InvoicePostedNotification).Assembly), outbox);
        var events = new List<DomainEvent> { new InvoicePostedEvent() };
        var before = InvoicePostedHandler.Calls;

        await dispatcher.Dispatch(events);
        // The same list is dispatched twice. The one handler call and the one outbox entry show
        // that an event already dispatched is not published again.
        await dispatcher.Dispatch(events);

        Assert.Equal(before + 1, InvoicePostedHandler.Calls);
        var notification = Assert.IsType<InvoicePostedNotification>(Assert.Single(outbox.Added));
        // The notification takes the event's Id, which ties the outbox entry to its event.
        Assert.Equal(events[0].Id, notification.Id);
        Assert.Same(events[0], notification.DomainEvent);
    }

    [Fact]
    public void NotificationsMapper_FindsTypesByShortNameBothWays()
    {
        var mapper = new DomainNotificationsMapper(typeof(InvoicePostedNotification).Assembly);

        Assert.Equal(typeof(InvoicePostedNotification), mapper.GetType(nameof(InvoicePostedNotification)));
        Assert.Equal(nameof(InvoicePostedNotification), mapper.GetName(typeof(InvoicePostedNotification)));
        // An unknown name yields null and does not throw.
        Assert.Null(mapper.GetType("Unknown"));
    }
}
