/*
 * Builds the cockpit module's own private dependency container, separate from the host's, and
 * links the two. AddCockpitModule registers a module scope in the host that reads the private root
 * provider only when it is resolved. UseCockpitModule takes shared services from the host and
 * hands them to Initialize, either as instances or as factories. Initialize registers the MediatR
 * pipeline, the catalog services, the tenant database and localization. Before building the
 * container it registers per-tenant initializers with the tenant registry, and after building it
 * subscribes the postings-changed handler to the event bus.
 */
using System;
using System.Threading.Tasks;
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;

using Microsoft.Extensions.Localization;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Extentions;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Fa.Cockpits.Application.Common;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Balance.Services;
using Obbenix.Fa.Cockpits.Application.Features.Synchronization.Services;
using Obbenix.Fa.Cockpits.Application.Infrastructure;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Behaviours;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Localization;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence.Repositories;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Services;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Services.Formula;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Interfaces.Repositories;
using Obbenix.Fa.Cockpits.Utilities.Localization;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Vats.Application.Application.Features.Import.Services;

using ILogger = Microsoft.Extensions.Logging.ILogger;
using System.Threading;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Modules;
using Obbenix.Fa.BuildingBlocks.Application.Services;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.PostingsStream;

namespace Obbenix.Fa.Cockpits.Application;

public static class CockpitsStartup
{
    /// <summary>
    /// Adds this assembly as an MVC application part, so the host finds the module's controllers.
    /// </summary>
    public static IMvcBuilder AddCockpitControllers(this IMvcBuilder mvcBuilder)
    {
        return mvcBuilder.AddApplicationPart(typeof(CockpitsStartup).Assembly);
    }

    /// <summary>
    /// Holds the module's private root container. It is null until Initialize builds it, and it is
    /// assigned only once, at the end of Initialize.
    /// </summary>
    private static IServiceProvider? _rootServiceProvider;
    /// <summary>
    /// Reading this before UseCockpitModule has run throws ApplicationException. The same applies
    /// to the module scope and the tenant initializers, which all read it lazily.
    /// </summary>
    private static IServiceProvider RootServiceProvider => _rootServiceProvider ?? throw new ApplicationException("Module not initialized");

    /// <summary>
    /// The provider lambda is deferred, so this can run while the host configures services, before
    /// UseCockpitModule has built anything.
    /// </summary>
    public static IServiceCollection AddCockpitModule(this IServiceCollection services)
    {
        services.AddModuleScope<CockpitModuleScope>(() => RootServiceProvider);

        // ICockpitModule is exposed with a scoped lifetime, while the importer and exporter are
        // exposed as transient. All three are resolved through CockpitModuleScope.
        services.BridgeScoped<CockpitModuleScope, ICockpitModule>();
        services.BridgeTransient<CockpitModuleScope, IModuleDataExporter>();
        services.BridgeTransient<CockpitModuleScope, IModuleDataImporter>();
        return services;
    }

    /// <summary>
    /// The host must already have registered each of these services. A missing one throws an
    /// exception that names the interface, so startup fails before the module container exists.
    /// </summary>
    public static IApplicationBuilder UseCockpitModule(this IApplicationBuilder app)
    {
        var serviceDiscovery = app.ApplicationServices.GetService<IServiceDiscovery>()
            ?? throw new Exception($"{nameof(IServiceDiscovery)} is not registered");

        var contextAccessor = app.ApplicationServices.GetService<IExecutionContextAccessor>()
            ?? throw new Exception($"{nameof(IExecutionContextAccessor)} is not registered");

        var currentUserPermissionService = app.ApplicationServices.GetService<ICurrentUserAccountService>()
            ?? throw new Exception($"{nameof(ICurrentUserAccountService)} is not registered");

        var tenantDbRegistry = app.ApplicationServices.GetService<ITenantDbRegistry>()
            ?? throw new Exception($"{nameof(ITenantDbRegistry)} is not registered");

        var logger = app.ApplicationServices.GetService<ILogger>()
            ?? throw new Exception($"{nameof(ILogger)} is not registered");

        var eventBus = app.ApplicationServices.GetService<IEventsBus>()
            ?? throw new Exception($"{nameof(IEventsBus)} is not registered");

        var tenantWorkQueue = app.ApplicationServices.GetService<ITenantWorkQueue>()
            ?? throw new Exception($"{nameof(ITenantWorkQueue)} is not registered");

        // The six catalog services are passed as null, so Initialize falls back to the module's
        // own scoped implementations. Each legacy factory opens a new host scope when it is
        // called. Initialize registers these factories as singletons, so each one runs at most
        // once, on the first resolution in the module container.
        Initialize(
            eventBus: eventBus,

            accountService: null,
            coaService: null,
            tenantService: null,
            budgetService: null,
            costCenterService: null,
            postingsStream: null,


            // factories
            accountServiceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyAccountService>(),
            budgetServiceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyBudgetService>(),
            coaServiceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyCoaService>(),
            costCenterServiceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyCostCenterService>(),
            tenantServiceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyTenantService>(),
            postingSourceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyPostingSource>(),



            serviceDiscovery: serviceDiscovery,
            tenantDbRegistry: tenantDbRegistry,

            tenantWorkQueue: tenantWorkQueue,
            executionContextAccessor: contextAccessor,

            currentUserPermissionService: currentUserPermissionService,

            cockpitHubContextFactory: () => app.ApplicationServices.GetRequiredService<IHubContext<CockpitHub>>(),

            logger: logger);
        return app;
    }

    /// <summary>
    /// Order matters here. The tenant initializers are registered before the container is built,
    /// but they only read it when the registry invokes them. The event subscription needs the built
    /// container, so it comes last.
    /// </summary>
    private static void Initialize(
        IEventsBus? eventBus,

        IAccountService? accountService,
        ICoaService? coaService,
        ITenantService? tenantService,
        IBudgetService? budgetService,
        ICostCenterService? costCenterService,
        IPostingsStream? postingsStream,
        
        // from data provider factories
        Func<ILegacyAccountService> accountServiceFactory,
        Func<ILegacyBudgetService> budgetServiceFactory,
        Func<ILegacyCoaService> coaServiceFactory,
        Func<ILegacyCostCenterService> costCenterServiceFactory,
        Func<ILegacyTenantService> tenantServiceFactory,
        Func<ILegacyPostingSource> postingSourceFactory,

        IServiceDiscovery serviceDiscovery,
        ITenantDbRegistry tenantDbRegistry,
        ITenantWorkQueue tenantWorkQueue,
        IExecutionContextAccessor executionContextAccessor,
        ICurrentUserAccountService currentUserPermissionService,
        Func<IHubContext<CockpitHub>> cockpitHubContextFactory,

        ILogger logger
    )
    {
        // This is a fresh collection. Host services are visible inside the module only where they
        // are passed in below.
        var services = new ServiceCollection();
        services.AddScoped<ICockpitModule, CockpitModule>();
        services.AddSingleton(logger);
        services.AddSingleton(serviceDiscovery);
        // The null-forgiving operator relies on UseCockpitModule, which throws earlier if no event
        // bus is registered.
        services.AddSingleton(eventBus!);
        services.AddSingleton(tenantDbRegistry);
        services.AddSingleton(tenantWorkQueue);
        // A later IExecutionContextAccessor registration, which goes through the forcable
        // accessor, supersedes this one for single resolution, because the last registration wins.
        services.AddScoped<IExecutionContextAccessor>(_ => executionContextAccessor);

        // Each lambda runs lazily on the first resolution, and its result is then cached for the
        // life of the module container.
        services.AddSingleton<ILegacyAccountService>(_ => accountServiceFactory());
        services.AddSingleton<ILegacyBudgetService>(_ => budgetServiceFactory());
        services.AddSingleton<ILegacyCoaService>(_ => coaServiceFactory());
        services.AddSingleton<ILegacyCostCenterService>(_ => costCenterServiceFactory());
        services.AddSingleton<ILegacyTenantService>(_ => tenantServiceFactory());
        services.AddSingleton<ILegacyPostingSource>(_ => postingSourceFactory());

        // add catalogs
        if (accountService == null)
            services.AddScoped<IAccountService, AccountService>();
        else
            services.AddSingleton<IAccountService>(accountService);
        // This follows the same pattern as accounts: a null argument falls back to the module's
        // scoped implementation, and a supplied instance is shared as a singleton.
        if (coaService == null)
            services.AddScoped<ICoaService, CoaService>();
        else
            services.AddSingleton<ICoaService>(coaService);

        if (tenantService == null)
            services.AddScoped<ITenantService, TenantService>();
        else
            services.AddSingleton<ITenantService>(tenantService);

        if (budgetService == null)
            services.AddScoped<IBudgetService, BudgetService>();
        else
            services.AddSingleton<IBudgetService>(budgetService);

        if (costCenterService == null)
            services.AddScoped<ICostCenterService, CostCenterService>();
        else
            services.AddSingleton(costCenterService);

        // The postings stream follows the same rule. UseCockpitModule passes null here, so
        // PostingStream is resolved per scope.
        if (postingsStream == null)
            services.AddScoped<IPostingsStream, PostingStream>();
        else
            services.AddSingleton(postingsStream);

        services.AddScoped<IPostingSynchronizer, PostingSynchronizer>();

        // The sync queue is a singleton, so tenants queued from different scopes, such as one per
        // TenantInitializer call, share one queue.
        services.AddSingleton<ITenantSyncPostingQueue, TenantSyncPostingQueue>();

        // allow controllers to get ILogger<T>
        services.AddSingleton<ILoggerFactory, LoggerFactory>();
        
         services.AddValidatorsFromAssembly(typeof(CockpitsStartup).Assembly, ServiceLifetime.Scoped);

        // One scoped instance backs both the importer and the exporter within a scope, because
        // both interfaces forward to this concrete registration.
        services.AddScoped<Vats.Application.Application.Features.Import.Services.CockpitModuleDataImporterExporter>();
        services.AddScoped<IModuleDataImporter>(sp => sp.GetRequiredService<Vats.Application.Application.Features.Import.Services.CockpitModuleDataImporterExporter>());
        services.AddScoped<IModuleDataExporter>(sp => sp.GetRequiredService<Vats.Application.Application.Features.Import.Services.CockpitModuleDataImporterExporter>());



        services.AddValidatorsFromAssembly(typeof(CockpitsStartup).Assembly, ServiceLifetime.Scoped);

        // MediatR runs behaviours in registration order, with the first one outermost. A request
        // passes through unhandled-exception handling, then tenant availability, validation and
        // performance, and unit of work last, just around the handler.
        services.AddMediatR(c =>
        {
            c.RegisterServicesFromAssembly(typeof(CockpitsStartup).Assembly);
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(UnhandledExceptionBehaviour<,>), ServiceLifetime.Transient);
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(TenantAvailabilityBehaviour<,>), ServiceLifetime.Transient);
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(ValidationBehaviour<,>), ServiceLifetime.Transient);
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(PerformanceBehaviour<,>), ServiceLifetime.Transient);
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(UnitOfWorkBehaviour<,>), ServiceLifetime.Transient);
        });
        
        services.AddScoped<IStringLocalizerFactory, StringLocalizerFactory>();
        // Resource files are looked up under Resources/Localization, relative to the module.
        services.AddLocalization(opts => { opts.ResourcesPath = "Resources/Localization"; });

        MapsterConfig.RegisterMapsterConfiguration(services);


        services.AddSingleton<ICurrentUserAccountService>(currentUserPermissionService);
        // The forcable accessor wraps the host's accessor and the current-user service. Each scope
        // gets its own wrapper.
        services.AddScoped<IForcableExecutionContextAccessor>(_ => new ForcableExecutionContextAccessor(executionContextAccessor, currentUserPermissionService));
        // Pointing IExecutionContextAccessor at the same per-scope instance means a tenant forced
        // in TenantInitializer is seen by the DbContext options and the handlers in that scope.
        services.AddScoped<IExecutionContextAccessor>(sp => sp.GetRequiredService<IForcableExecutionContextAccessor>()); // we will use only this

        services.AddTenantIdentityAccessor();

        AddCockpitServices(services);
        // This also changes the shared host registry, by adding the cockpit database and tenant
        // initializers.
        AddTenantDb(services, tenantDbRegistry, tenantWorkQueue, logger);

        // Domain-event handlers are picked up from this assembly.
        services.AddDomainEvents(typeof(CockpitsStartup).Assembly);

        services.AddTransient<ILocalizationService, LocalizationService>();
        // The hub context comes from the host's root provider each time a scope creates a
        // Notifier.
        services.AddScoped<INotifier>(sp => new Notifier(cockpitHubContextFactory()));

        // This has to run before the build, because SubscribeToEvents resolves the
        // postings-changed integration event handler registered here.
        services.AddIntegrationEvents(new[] { typeof(CockpitsStartup).Assembly });


        // From this point RootServiceProvider no longer throws, so the module scope and the
        // initializers can resolve services.
        _rootServiceProvider = services.BuildServiceProvider();

        // This is called after the build, because the subscription resolves its handler from
        // RootServiceProvider.
        SubscribeToEvents(eventBus);
    }

    private static void AddCockpitServices(this IServiceCollection services)
    {
        // Services
        services.AddScoped<ICockpitDataService, CockpitDataService>();
        // The cockpit services are scoped, so they share the scope's tenant-bound DbContext.
        services.AddScoped<ICockpitCellService, CockpitCellService>();
        services.AddScoped<ICoaBuilderService, CoaBuilderService>();

        // Formula Evaluator
        services.AddScoped<IFormulaEvaluator, NCalcEvaluator>();
    }

    /// <summary>
    /// This registers the per-tenant database plumbing. The three local functions are handed to the
    /// registry under the key CockpitModule, and the registry calls them later.
    /// </summary>
    private static IServiceCollection AddTenantDb
    (
        this IServiceCollection services, 
        ITenantDbRegistry tenantDbRegistry, 
        ITenantWorkQueue tenantWorkQueue,
        ILogger logger)
    {
        tenantDbRegistry.AddDbInitializer("CockpitModule", DbInitializer);
        tenantDbRegistry.AddTenantInitializer("CockpitModule", TenantInitializer, TenantDeinitializer);
             
        services.AddScoped<ISqlConnectionFactory, SqlConnectionFactory>();
        services.AddScoped<ICockpitDbContextFactory, CockpitDbContextFactory>();
        services.AddScoped<IPostingCheckpointRepository, PostingCheckpointRepository>();
        
        
        services.AddSingleton(tenantDbRegistry);
        // Options are built per scope. The tenant id comes from the scope's accessor, it selects
        // the tenant's registration, and that registration supplies the connection string. If two
        // scopes force different tenants, they connect to different databases. No migrations
        // settings are applied here, unlike in CreateDbContext.
        services.AddDbContext<CockpitDbContext>((sp, options) =>
        {
            var tenantId = sp.GetRequiredService<IExecutionContextAccessor>().TenantId;
            var registration = sp.GetRequiredService<ITenantDbRegistry>().GetTenantRegistration(tenantId);
            var activeConnectionString = registration.DbInfo.ConnectionString;
            options.UseSqlServer(activeConnectionString);
        },
        ServiceLifetime.Scoped, ServiceLifetime.Scoped);
        return services;

        // Applies any pending migrations to the given database. The history table lives in the
        // cockpit schema, as configured in CreateDbContext.
        async Task DbInitializer(IDatabaseInfo dbInfo, CancellationToken cancellationToken)
        {
            // A scope is needed because the context constructor takes an execution context
            // accessor.
            using var scope = RootServiceProvider.CreateScope();
            var executionContextAccessor = scope.ServiceProvider.GetRequiredService<IExecutionContextAccessor>();
            using var context = CreateDbContext(dbInfo.ConnectionString, executionContextAccessor);
            await context.Database.MigrateAsync(cancellationToken);
        }

        // Seeds the tenant's initial cockpit data, then queues that tenant's posting
        // synchronization. Both calls use the tenant's own cancellation token, not the
        // cancellationToken parameter.
        async Task TenantInitializer(ITenantRegistration tenant, CancellationToken cancellationToken)
        {
            using var scope = RootServiceProvider.CreateScope();
            var contextAccessor = scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>();
            var tenantExternalId = tenant.Identity.ExternalId;
            // The tenant has to be forced before Send, so that the pipeline, the handlers and the
            // DbContext in this scope work on this tenant.
            contextAccessor.ForceCurrentTenant(tenantExternalId);
            var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();
            
            // The command runs through the full behaviour pipeline, including unit of work, and
            // completes before the sync is queued.
            await mediator.Send(new Features.Commands.Cockpit.AddCockpitModuleInitialDataCommand(), tenant.CancellationToken).ConfigureAwait(false);
            
            var queue = scope.ServiceProvider.GetRequiredService<ITenantSyncPostingQueue>();
            // The entry is queued under the tenant's external id with the name
            // Cockpit-posting-sync on the singleton sync queue.
            await queue.Enqueue(tenantExternalId, "Cockpit-posting-sync", tenant.CancellationToken);
        }

        // Cancels the tenant's work on the shared work queue and completes synchronously.
        Task TenantDeinitializer(ITenantRegistration tenant, CancellationToken _)
        {
            tenantWorkQueue.CancelTenant(tenant.Identity.ExternalId);
            return Task.CompletedTask;
        }
    }

    private static void SubscribeToEvents(IEventsBus? eventBus)
    {
        var postingsChangedIntegrationEventHandler = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<PostingsChangedIntegrationEvent>>();
        // The handler is subscribed under the name cockpit, and it is resolved once from the root
        // container.
        eventBus!.Subscribe("cockpit", postingsChangedIntegrationEventHandler);
    }

    public static IEndpointRouteBuilder MapCockpitEndpoints(this IEndpointRouteBuilder builder)
    {
        // The SignalR cockpit hub is served at /hubs/cockpit. Notifier pushes to this hub through
        // the hub context.
        builder.MapHub<CockpitHub>("/hubs/cockpit");
        return builder;
    }

    /// <summary>
    /// Used only for migrations. It builds options by hand, outside the container, so the migration
    /// settings can be applied.
    /// </summary>
    private static CockpitDbContext CreateDbContext(string connectionString, IExecutionContextAccessor contextAccessor)
    {
        var optionsBuilder = new DbContextOptionsBuilder<CockpitDbContext>();
        optionsBuilder.UseSqlServer(connectionString, b =>
        {
            // Migrations are read from the assembly that defines CockpitDbContext.
            b.MigrationsAssembly(typeof(CockpitDbContext).Assembly.FullName);
            // Specify the schema to store migration related data: rows, table...
            b.MigrationsHistoryTable("__EFMigrationsHistory", "cockpit");
        });
        return new CockpitDbContext(optionsBuilder.Options, contextAccessor);
    }
}
