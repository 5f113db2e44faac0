using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Extentions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Modules;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Tenants.Application.Application;
using Obbenix.Fa.Tenants.Application.Application.Common.Interfaces;
using Obbenix.Fa.Tenants.Application.Application.Interfaces;
using Obbenix.Fa.Tenants.Application.Infrastructure.Outbox;
using Obbenix.Fa.Tenants.Application.Infrastructure.Persistence;

namespace Obbenix.Fa.Tenants.Application;

/// <summary>
/// Wires the tenants module into its own DI container, built by UseTenantsModule; the host only
/// sees the bridged ITenantsModule.
/// </summary>
public static class TenantsStartup
{
    /// <summary>
    /// Stays null until UseTenantsModule runs Initialize. Any earlier access throws "Module not
    /// initialized".
    /// </summary>
    private static IServiceProvider? _rootServiceProvider;
    private static IServiceProvider RootServiceProvider =>
        _rootServiceProvider ?? throw new ApplicationException("Module not initialized");

    public static IMvcBuilder AddTenantsControllers(this IMvcBuilder mvcBuilder)
    {
        return mvcBuilder.AddApplicationPart(typeof(TenantsStartup).Assembly);
    }

    public static IServiceCollection AddTenantsModule(this IServiceCollection services)
    {
        // Read lazily, so AddTenantsModule can run before UseTenantsModule has built the module container.
        services.AddModuleScope<TenantsModuleScope>(() => RootServiceProvider);
        services.BridgeScoped<TenantsModuleScope, ITenantsModule>();
        return services;
    }

    public static IApplicationBuilder UseTenantsModule(this IApplicationBuilder app)
    {
        // Each dependency comes from the host container. A missing one stops startup here instead
        // of failing later inside the module.
        var masterDbInfo = app.ApplicationServices.GetService<IMasterDbInfo>()
            ?? throw new Exception($"{nameof(IMasterDbInfo)} is not registered");
        var eventsBus = app.ApplicationServices.GetService<IEventsBus>()
            ?? throw new Exception($"{nameof(IEventsBus)} is not registered");
        var logger = app.ApplicationServices.GetService<ILogger>()
            ?? throw new Exception($"{nameof(ILogger)} is not registered");
        var lifeTime = app.ApplicationServices.GetService<IHostApplicationLifetime>()
            ?? throw new Exception($"{nameof(IHostApplicationLifetime)} is not registered");

        // Must run before the ApplicationStarted callback is registered, because that callback
        // resolves from RootServiceProvider.
        Initialize(masterDbInfo, eventsBus, logger);

        // Once the master database is reachable its "tenants" schema is migrated, then messages
        // left in the outbox before shutdown are published.
        lifeTime.ApplicationStarted.Register(async () =>
        {
            // ApplicationStopping cancels both the wait and the migration on shutdown. The
            // cancellation is caught and ignored.
            var cancellationToken = lifeTime.ApplicationStopping;
            try
            {
                await masterDbInfo.WaitUntilAvailableAsync(cancellationToken);
                using var scope = RootServiceProvider.CreateScope();
                await scope.ServiceProvider.GetRequiredService<TenantsDbContext>().Database.MigrateAsync(cancellationToken);
                // Runs after MigrateAsync, so the outbox table exists before messages are read.
                scope.ServiceProvider.GetRequiredService<IOutboxProcessor>().Process(cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the host keeps running without the
                // schema update.
                logger.LogError(ex, "[Tenants] Migrating the tenants database schema failed");
            }
        });

        return app;
    }

    private static void Initialize(IMasterDbInfo masterDbInfo, IEventsBus eventsBus, ILogger logger)
    {
        var services = new ServiceCollection();
        services.AddSingleton(masterDbInfo)
                .AddSingleton(eventsBus)
                .AddSingleton(logger)
                .AddScoped<ITenantsModule, TenantsModule>();

        // Handlers are registered in the module container only, not in the host's.
        services.AddMediatR(c => c.RegisterServicesFromAssembly(typeof(TenantsStartup).Assembly));

        // The connection string is read per context, so a master database activated later is used.
        services.AddDbContext<TenantsDbContext>((sp, options) =>
            options.UseSqlServer(sp.GetRequiredService<IMasterDbInfo>().ConnectionString, sqlOptions =>
            {
                // Limits the generated SQL to what compatibility level 100 supports.
                sqlOptions.UseCompatibilityLevel(100);
                // The history table sits in the module schema, so these migrations are tracked
                // apart from other modules in the same master database.
                sqlOptions.MigrationsHistoryTable("__EFMigrationsHistory", SchemaInfo.Schema);
            }));

        services.AddScoped<IOutbox, OutboxAccessor>()
                .AddScoped<IOutboxProcessingTrigger, OutboxProcessingTrigger>()
                .AddSingleton<IOutboxProcessor, OutboxProcessor>();

        services.AddIntegrationEvents(typeof(TenantsStartup).Assembly);
        // Each call replaces the module root provider, so UseTenantsModule is meant to run once.
        _rootServiceProvider = services.BuildServiceProvider();

        SubscribeToEvents(eventsBus);
    }

    /// <summary>
    /// The handler is resolved once from the module root; it opens its own scope per event.
    /// </summary>
    private static void SubscribeToEvents(IEventsBus eventsBus)
    {
        // Resolved once and subscribed under the "tenants" name.
        var legacyTenantDataDeletedHandler = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<LegacyTenantDataDeletedIntegrationEvent>>();
        eventsBus.Subscribe("tenants", legacyTenantDataDeletedHandler);
    }
}
