using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Extentions;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Tenants.Application;
using Obbenix.Fa.Tenants.Application.Application.Common.Interfaces;
using Obbenix.Fa.Tenants.Application.Application.Interfaces;
using Obbenix.Fa.Tenants.Application.Infrastructure.Outbox;
using Obbenix.Fa.Tenants.Application.Infrastructure.Persistence;
using Obbenix.Fa.Tenants.IntegrationEvents;
using UnitTests.ModulesServer;

namespace UnitTests.UserAccessTenants;

/// <summary>
/// The collection shares one running host with the other tests in it.
/// </summary>
[Collection(ModulesHost.Collection)]
public class TenantsTests(ModulesHost host)
{
    /// <summary>
    /// An event bus of its own, so no handler of another module hears these events.
    /// </summary>
    private sealed class Bus : IEventsBus
    {
        private readonly List<(Type Event, IIntegrationEventHandler Handler)> _handlers = [];

        public void Subscribe<T>(string queuePrefix, IIntegrationEventHandler<T> handler) where T : IntegrationEvent =>
            _handlers.Add((typeof(T), handler));

        public async Task Publish<T>(T @event, CancellationToken cancellationToken) where T : IntegrationEvent
        {
            // Handlers are matched on the event's exact runtime type. The list is copied first, so
            // a handler may subscribe while a publish is running.
            foreach (var (_, handler) in _handlers.Where(h => h.Event == @event.GetType()).ToList())
                await ((IIntegrationEventHandler<T>)handler).Handle(@event, cancellationToken);
        }

        public void StartConsuming() { }
    }

    private sealed class Received : IIntegrationEventHandler<TenantDeletedIntegrationEvent>
    {
        /// <summary>
        /// Continuations run asynchronously, so the awaiting test never resumes inside Handle on
        /// the publisher's thread.
        /// </summary>
        public TaskCompletionSource<TenantDeletedIntegrationEvent> Event { get; } = new(TaskCreationOptions.RunContinuationsAsynchronously);

        public Task Handle(TenantDeletedIntegrationEvent @event, CancellationToken cancellation)
        {
            // TrySetResult, so a second delivery does not throw.
            Event.TrySetResult(@event);
            return Task.CompletedTask;
        }
    }

    private static readonly LegacyTenantDataDeletedIntegrationEvent Deleted = new(
        Guid.NewGuid(), DateTime.UtcNow, Guid.NewGuid(), "Muster AG", "FA_Muster",
        "Server=db;Database=FA_Muster", 17, "admin");

    [Fact]
    public async Task Legacy_tenant_deletion_is_handled_by_the_module_up_to_its_outbox_in_the_master_database()
    {
        var bus = host.App.Services.GetRequiredService<IEventsBus>();

        // The handler subscribed by the module saves its outbox entry to the master database,
        // whose connection the legacy server hands on only once it has reached SQL Server.
        var error = await Record.ExceptionAsync(() => bus.Publish(Deleted, CancellationToken.None));

        // The exception is expected to come straight out of Publish.
        Assert.Equal("Master DB is not available.", Assert.IsType<InvalidOperationException>(error).Message);
    }

    [Fact]
    public async Task Legacy_tenant_deletion_is_published_as_tenant_deleted_through_the_outbox()
    {
        var bus = new Bus();
        var received = new Received();
        bus.Subscribe("test", received);
        // A new database name per run, so the in-memory outbox is not shared with other runs.
        var database = Guid.NewGuid().ToString();
        var services = new ServiceCollection()
            .AddSingleton<IEventsBus>(bus)
            .AddSingleton<ILogger>(NullLogger.Instance)
            .AddDbContext<TenantsDbContext>(o => o.UseInMemoryDatabase(database))
            .AddScoped<IOutbox, OutboxAccessor>()
            .AddScoped<IOutboxProcessingTrigger, OutboxProcessingTrigger>()
            .AddSingleton<IOutboxProcessor, OutboxProcessor>();
        // Registers the module's integration event handlers from its assembly.
        services.AddIntegrationEvents(typeof(TenantsStartup).Assembly);
        await using var provider = services.BuildServiceProvider();
        // This handler writes the outbox entry. The outbox processor then publishes TenantDeleted
        // on the same bus, where "received" hears it.
        bus.Subscribe("tenants", provider.GetRequiredService<IIntegrationEventHandler<LegacyTenantDataDeletedIntegrationEvent>>());

        await bus.Publish(Deleted, CancellationToken.None);

        // Publish can return before the outbox is processed, so the test waits for the event,
        // giving up after ten seconds.
        var published = await received.Event.Task.WaitAsync(TimeSpan.FromSeconds(10));
        // Tenant id, internal id, name and user must pass unchanged from the legacy event.
        Assert.Equal((Deleted.TenantId, 17, "Muster AG", "admin"),
            (published.TenantId, published.TenantInternalId, published.TenantName, published.DeletedBy));
        Assert.Equal(new TenantDatabaseInfo("FA_Muster", "Server=db;Database=FA_Muster"), published.DatabaseInfo);
    }
}
