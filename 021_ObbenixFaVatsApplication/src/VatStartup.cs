/*
 * Sets up the VAT module as its own dependency-injection container, separate from the host's, and
 * connects the two. AddVatModule registers host-side entries that resolve through the static
 * module provider, which UseVatModule creates by pulling required host services and passing them
 * to Initialize. Initialize registers the module's services, builds the provider, stores it in
 * _rootServiceProvider and only then subscribes the integration-event handlers. AddVatModule and
 * AddVatModuleTestSupport only register lambdas, so they can run first. Their services work only
 * after Initialize; before that, RootServiceProvider throws.
 */
using FluentValidation;

using MediatR;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using System.Diagnostics.Metrics;

using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Extentions;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Modules;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Obbenix.Fa.BuildingBlocks.Application.Services;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.BuildingBlocks.PostingsStream;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.Tenants.IntegrationEvents;
using Obbenix.Fa.Vats.Application.Application.Common;
using Obbenix.Fa.Vats.Application.Application.Common.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Features.Import.Services;
using Obbenix.Fa.Vats.Application.Application.Features.Migrations;
using Obbenix.Fa.Vats.Application.Application.Features.ProjectionState.Services;
using Obbenix.Fa.Vats.Application.Application.Features.Synchronization.Services;
using Obbenix.Fa.Vats.Application.Application.Features.VatControl.Services;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;
using Obbenix.Fa.Vats.Application.Infrastructure;
using Obbenix.Fa.Vats.Application.Infrastructure.Behaviour;
using Obbenix.Fa.Vats.Application.Infrastructure.Localization;
using Obbenix.Fa.Vats.Application.Infrastructure.Outbox;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Repositories;
using Obbenix.Fa.Vats.Application.Infrastructure.Services;
using Obbenix.Fa.Vats.Application.Infrastructure.Services.AccountService;
using Obbenix.Fa.Vats.Application.Infrastructure.Services.TenantService;
using Obbenix.Fa.Vats.Application.Infrastructure.Services.VatsService;
using Obbenix.Fa.Vats.Contracts.Interfaces;
using Obbenix.Fa.Vats.Migrations;

namespace Obbenix.Fa.Vats.Application;

public static class VatStartup
{
    /// <summary>
    /// Holds the module's own container, built by Initialize and shared by every static member; it
    /// stays null until Initialize has run.
    /// </summary>
    private static IServiceProvider? _rootServiceProvider;
    /// <summary>
    /// Every lookup into the module goes through this property, so a host-side resolution made
    /// before UseVatModule or Initialize fails with an ApplicationException instead of a
    /// NullReferenceException.
    /// </summary>
    private static IServiceProvider RootServiceProvider =>
     _rootServiceProvider ?? throw new ApplicationException("Module not initialized");

    public static IMvcBuilder AddVatControllers(this IMvcBuilder mvcBuilder)
    {
        // Adds this assembly as an MVC application part, so controllers defined in the module are
        // discovered by the host's MVC setup.
        return mvcBuilder.AddApplicationPart(typeof(VatStartup).Assembly);
    }

    public static IServiceCollection AddVatModule(this IServiceCollection services)
    {
        // The provider is passed as a lambda, not a value, because these registrations run before
        // Initialize has built it. It is read each time the host resolves a module service.
        services.AddModuleScope<VatModuleScope>(() => RootServiceProvider);
        // The bridged interfaces are scoped or transient in the host, but their implementations
        // come from the module container through VatModuleScope.
        services.BridgeScoped<VatModuleScope, IVatModule>();
        services.BridgeScoped<VatModuleScope, IVatControlReportProvider>();
        services.BridgeScoped<VatModuleScope, IVatReportService>();
        services.BridgeTransient<VatModuleScope, IModuleDataExporter>();
        services.BridgeTransient<VatModuleScope, IModuleDataImporter>();

        return services;
    }

    public static IServiceCollection AddVatModuleTestSupport(this IServiceCollection services)
    {
        // Each resolution opens a fresh scope on the module container and returns the scoped
        // IVatModuleTestSupport from it. Two resolutions therefore get separate module scopes and
        // separate scoped dependencies.
        services.AddTransient<IVatModuleTestSupport>(_ =>
        {
            var scope = RootServiceProvider.CreateScope();

            return scope.ServiceProvider.GetRequiredService<IVatModuleTestSupport>();
        });

        return services;
    }

    public static IApplicationBuilder UseVatModule(this IApplicationBuilder app)
    {
        // Each required host service is fetched with GetService and a null check, so a missing
        // registration stops startup with an exception naming the interface rather than failing
        // later inside the module.
        var serviceDiscovery = app.ApplicationServices.GetService<IServiceDiscovery>()
            ?? throw new Exception($"{nameof(IServiceDiscovery)} is not registered");

        var executionContextAccessor = app.ApplicationServices.GetService<IExecutionContextAccessor>()
                ?? throw new Exception($"{nameof(IExecutionContextAccessor)} is not registered");

        var currentUserAccountService = app.ApplicationServices.GetService<ICurrentUserAccountService>()
                ?? throw new Exception($"{nameof(ICurrentUserAccountService)} is not registered");

        var tenantDbRegistry = app.ApplicationServices.GetService<ITenantDbRegistry>()
            ?? throw new Exception($"{nameof(ITenantDbRegistry)} is not registered");

        var legacyVatReportSource = app.ApplicationServices.GetService<ILegacyVatReportSource>()
            ?? throw new Exception($"{nameof(ILegacyVatReportSource)} is not registered");

        var eventBus = app.ApplicationServices.GetService<IEventsBus>()
                ?? throw new Exception($"{nameof(IEventsBus)} is not registered");

        var logger = app.ApplicationServices.GetService<ILogger>()
                ?? throw new Exception($"{nameof(ILogger)} is not registered");

        var lifeTime = app.ApplicationServices.GetService<IHostApplicationLifetime>()
            ?? throw new Exception($"{nameof(IHostApplicationLifetime)} is not registered");

        var tenantWorkQueue = app.ApplicationServices.GetService<ITenantWorkQueue>()
            ?? throw new Exception($"{nameof(ITenantWorkQueue)} is not registered");

        // The nulls for the finders, tenant service and postings stream make Initialize register
        // the module's own scoped implementations. The sync job is enabled, so new tenants get a
        // posting sync queued.
        Initialize(
            withSyncronizationJob: true,
            eventBus: eventBus,
            vatFinder: null,
            accountFinder: null,
            tenantService: null,
            postingsStream: null,
            serviceDiscovery: serviceDiscovery,
            executionContextAccessor: executionContextAccessor,
            currentUserPermissionService: currentUserAccountService,
            tenantDbRegistry: tenantDbRegistry,
            tenantWorkQueue: tenantWorkQueue,
            legacyTransactionServiceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyTransactionService>(),
            accountServiceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyAccountService>(),
            vatServiceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyVatService>(),
            tenantInfoServiceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyTenantService>(),
            postingSourceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyPostingSource>(),
            partyServiceFactory: () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<ILegacyPartyService>(),
            legacyVatReportSource: legacyVatReportSource,
            meterFactory: () => app.ApplicationServices.GetRequiredService<IMeterFactory>(),
            vatHubContextFactory: () => app.ApplicationServices.GetRequiredService<IHubContext<VatHub>>(),
            logger: logger
        );

        // Process any outbox messages that were left unprocessed before shutdown
        lifeTime.ApplicationStarted.Register(() =>
        {
            // The host's stopping token is passed so a long outbox run can end once shutdown
            // begins. The scope is disposed when this callback returns.
            var cancellationToken = lifeTime.ApplicationStopping;
            // IOutboxProcessor is a singleton in the module, but the scope lets any scoped
            // dependencies it pulls in be released after this startup run.
            using var scope = RootServiceProvider.CreateScope();
            var outboxProcessor = scope.ServiceProvider.GetRequiredService<IOutboxProcessor>();
            outboxProcessor.Process(cancellationToken);
        });

        return app;
    }

    /// <summary>
    /// Builds the module container from the host-supplied services and factories, publishes it in
    /// _rootServiceProvider, and subscribes the event handlers. For each nullable parameter, null
    /// selects the module's own scoped implementation. A non-null instance is registered as a
    /// singleton instead, and tests can use this to inject doubles.
    /// </summary>
    public static void Initialize(
   bool withSyncronizationJob,
   IEventsBus eventBus,
   IVatFinder? vatFinder,
   IAccountFinder? accountFinder,
   ITenantService? tenantService,
   IPostingsStream? postingsStream,
   IServiceDiscovery serviceDiscovery,
   IExecutionContextAccessor executionContextAccessor,
   ICurrentUserAccountService currentUserPermissionService,
   ITenantDbRegistry tenantDbRegistry,
   ITenantWorkQueue tenantWorkQueue,
   Func<ILegacyTransactionService> legacyTransactionServiceFactory,
   Func<ILegacyAccountService> accountServiceFactory,
   Func<ILegacyVatService> vatServiceFactory,
   Func<ILegacyTenantService> tenantInfoServiceFactory,
   Func<ILegacyPostingSource> postingSourceFactory,
   Func<ILegacyPartyService> partyServiceFactory,
   ILegacyVatReportSource legacyVatReportSource,
   Func<IMeterFactory> meterFactory,
   Func<IHubContext<VatHub>> vatHubContextFactory, 
   ILogger logger,
   ITenantSyncPostingQueue? tenantSyncPostingQueue = null)
    {


        // The legacy-service singletons below use the given factories lazily, each on its first
        // resolution in the module, not while Initialize runs. When UseVatModule calls this, each
        // factory resolves from a new host scope.
        ServiceCollection services = new();
        _ = services
                .AddScoped<IOutboxProcessingTrigger, OutboxProcessingTrigger>()
                .AddSingleton<IOutboxProcessor, OutboxProcessor>()
                .AddLocalization(opts => opts.ResourcesPath = "Resources/Localization")
                .AddScoped<IStringLocalizerFactory, StringLocalizerFactory>()
                .AddScoped<ILegacyVatReportSource>(sp => legacyVatReportSource)
                .AddScoped<IVatModuleTestSupport, VatModuleTestSupport>()
                .AddScoped<IVatModule, VatModule>()
                .AddSingleton<ILegacyPartyService>(_ => partyServiceFactory())
                .AddSingleton<ILegacyPostingSource>(_ => postingSourceFactory())
                .AddSingleton<ILegacyTenantService>(_ => tenantInfoServiceFactory())
                .AddSingleton<ILegacyVatService>(_ => vatServiceFactory())
                .AddSingleton<ILegacyAccountService>(_ => accountServiceFactory())
                .AddSingleton<ILegacyTransactionService>(_ => legacyTransactionServiceFactory())
                .AddSingleton(serviceDiscovery)
                .AddSingleton(tenantWorkQueue)
                .AddSingleton(tenantDbRegistry)
                .AddSingleton(eventBus)
                .AddSingleton(logger)
                .AddSingleton<IMeterFactory>(_ => meterFactory());

        // Either vatFinder is null and VatFinder is registered per scope, or the given instance is
        // shared by all scopes as a singleton. The account finder, postings stream and tenant
        // service below follow the same pattern.
        if (vatFinder == null)
            _ = services.AddScoped<IVatFinder, VatFinder>();
        else
            _ = services.AddSingleton(vatFinder);

        if (accountFinder == null)
            _ = services.AddScoped<IAccountFinder, AccountFinder>();
        else
            _ = services.AddSingleton(accountFinder);

        if (postingsStream == null)
            _ = services.AddScoped<IPostingsStream, PostingStream>();
        else
            _ = services.AddSingleton(postingsStream);

        if (tenantService != null)
            _ = services.AddSingleton(tenantService);
        else
            _ = services.AddScoped<ITenantService, TenantService>();

        // Module Data Services
        _ = services.AddScoped<VatModuleDataImporterExporter, VatModuleDataImporterExporter>();
        // Both interfaces resolve the same scoped VatModuleDataImporterExporter, so within one
        // scope the importer and exporter are a single object.
        _ = services.AddScoped<IModuleDataImporter>(sp => sp.GetRequiredService<VatModuleDataImporterExporter>());
        _ = services.AddScoped<IModuleDataExporter>(sp => sp.GetRequiredService<VatModuleDataImporterExporter>());

        // Posting Synchronization Services
        _ = services.AddScoped<IPostingProcessor, PostingProcessor>();
        // The synchronizer, processor and resetter are scoped, so within one module scope they
        // share the tenant-bound repositories.
        _ = services.AddScoped<IPostingSynchronizer, PostingSynchronizer>();
        _ = services.AddScoped<IVatProjectionResetter, VatProjectionResetter>();

        // The sync queue is a singleton either way, so every module scope enqueues into one queue.
        // Enqueues made during tenant setup and elsewhere therefore meet in one place.
        if (tenantSyncPostingQueue is not null)
            services.AddSingleton(tenantSyncPostingQueue);
        else
            services.AddSingleton<ITenantSyncPostingQueue, TenantSyncPostingQueue>();

        // VAT Report Services
        _ = services.AddScoped<IVatReportFinder, VatReportFinder>();
        // The report finder, list factory, renderer, control-report provider and report service
        // are all scoped. The services the host bridges in AddVatModule come out of the same scope
        // as the helpers they use.
        _ = services.AddScoped<IVatReportListFactory, VatReportListFactory>();
        _ = services.AddScoped<IVatReportHtmlRenderer, VatReportHtmlRenderer>();
        _ = services.AddScoped<IVatControlReportProvider, VatControlReportProvider>();
        _ = services.AddScoped<IVatReportService, VatReportService>();

        // Register Logging first (before validators and MediatR)
        _ = services.AddLogging();

        // Registers every FluentValidation validator in this assembly, which ValidationBehaviour
        // can then apply to incoming requests.
        _ = services.AddValidatorsFromAssembly(typeof(VatStartup).Assembly);

        _ = services.AddMediatR(c =>
        {
            // Handlers are discovered from this assembly only, so requests sent through this
            // module's IMediator reach only this module's handlers.
            _ = c.RegisterServicesFromAssembly(typeof(VatStartup).Assembly);
            // MediatR runs behaviors in registration order, with the first outermost.
            // UnhandledExceptionBehaviour therefore wraps everything, authorization and tenant
            // checks run before validation, and UnitOfWorkBehaviour sits next to the handler.
            // Reordering these lines changes which checks run before others.
            _ = c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(UnhandledExceptionBehaviour<,>), ServiceLifetime.Transient);
            _ = c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(AuthorizationBehaviour<,>), ServiceLifetime.Transient);
            _ = c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(TenantAvailabilityBehaviour<,>), ServiceLifetime.Transient);
            _ = c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(ValidationBehaviour<,>), ServiceLifetime.Transient);
            _ = c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(PerformanceBehaviour<,>), ServiceLifetime.Transient);
            _ = c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(UnitOfWorkBehaviour<,>), ServiceLifetime.Transient);
        });

        // The forcible accessor wraps the host's execution context accessor.
        // IExecutionContextAccessor resolves that same scoped instance, so a tenant forced in a
        // scope is seen by every service in that scope.
        _ = services.AddSingleton(currentUserPermissionService)
                    .AddScoped<IForcableExecutionContextAccessor>(_ => new ForcableExecutionContextAccessor(executionContextAccessor, currentUserPermissionService))
                    .AddScoped<IExecutionContextAccessor>(sp => sp.GetRequiredService<IForcableExecutionContextAccessor>());

        _ = services.AddTenantIdentityAccessor();

        // Per-tenant database setup, tenant lifecycle hooks and the repositories are registered in
        // AddTenantDb below.
        services.AddTenantDb(tenantDbRegistry, tenantWorkQueue, withSyncronizationJob);

        _ = services.AddScoped<INotifier>(sp =>
        {
            // The hub context factory is called each time a scope first resolves INotifier, and it
            // resolves from the host container, where the SignalR hub is mapped.
            var vatHubContext = vatHubContextFactory();

            return new Notifier(vatHubContext);
        });

        // Register IOutbox for lightweight domain event enqueueing (fire-and-forget)
        _ = services.AddDomainEvents(typeof(VatStartup).Assembly);
        // Services that enqueue domain events through IOutbox get the scoped OutboxAccessor.
        _ = services.AddScoped<IOutbox, OutboxAccessor>();

        services.AddIntegrationEvents(typeof(VatStartup).Assembly);
        // The provider must be stored before SubscribeToEvents runs, because that method resolves
        // handlers through RootServiceProvider and would otherwise throw.
        _rootServiceProvider = services.BuildServiceProvider();

        SubscribeToEvents(eventBus);
    }

    public static IEndpointRouteBuilder MapVatEndpoints(this IEndpointRouteBuilder builder)
    {
        // Exposes VatHub at /hubs/vats. Notifications sent through the IHubContext<VatHub> used by
        // Notifier go to clients connected here.
        _ = builder.MapHub<VatHub>("/hubs/vats");

        return builder;
    }

    /// <summary>
    /// Registers VatDbContext as a per-tenant database under the module name "VatModule" and wires
    /// three lifecycle callbacks: database migration, first-time tenant setup, and tenant removal.
    /// It also registers the repositories that work on that database.
    /// </summary>
    private static IServiceCollection AddTenantDb(this IServiceCollection services, ITenantDbRegistry tenantDbRegistry, ITenantWorkQueue tenantWorkQueue, bool withSyncronizationJob)
    {
        services.AddTenantDb<VatDbContext>(
            moduleName: "VatModule",
            tenantDbRegistry: tenantDbRegistry,
            // MigrateAsync
            dbInitializer: async (dbInfo, cancellationToken) =>
            {
                using VatDbContext? context = VatDbContextFactory.Create(dbInfo.ConnectionString, false);
                // When the factory returns no context, migration is skipped for that database
                // instead of failing.
                if (context != null)
                    await context.Database.MigrateAsync(cancellationToken);
            },

            // OnTenantAddedAsync
            tenantInitializer: async (tenant, cancellationToken) =>
            {
                using IServiceScope scope = RootServiceProvider.CreateScope();
                // Tenant setup runs outside any request, so it opens its own module scope. It
                // forces the tenant before resolving IMediator, so that handlers, behaviors and
                // repositories in this scope see that tenant.
                var sp = scope.ServiceProvider;
                sp.GetRequiredService<IForcableExecutionContextAccessor>().ForceCurrentTenant(tenant.Identity.ExternalId);

                // The legacy report migration goes through IMediator, not a direct call, so the
                // full pipeline behavior chain applies to it. The posting sync is queued only
                // after the migration has completed.
                _ = await sp.GetRequiredService<IMediator>().Send(
                    new MigrateLegacyVatReportsCommand(),
                    cancellationToken: cancellationToken).ConfigureAwait(false);

                // The dedup key lets the queue merge repeated sync requests for the same tenant,
                // for example when setup runs more than once.
                if (withSyncronizationJob)
                    sp.GetRequiredService<ITenantSyncPostingQueue>().Enqueue(
                        tenant.Identity.ExternalId,
                        dedupKey: "Vat-posting-sync",
                        cancellationToken);
            },

            tenantDeinitializer: (tenant, _) => { tenantWorkQueue.CancelTenant(tenant.Identity.ExternalId); return Task.CompletedTask; });

        // The checkpoint repository is scoped in the same way as the tenant-bound DbContext it
        // works with.
        _ = services.AddScoped<IPostingCheckpointRepository, PostingCheckpointRepository>();

        // Both repositories also register as IDomainEventAccessor and IBulkSaver, so resolving
        // IEnumerable of either in a scope yields both repositories.
        _ = services.RegisterRepositoryWithBulkOperations<IVatSummaryRepository, VatSummaryRepository>();
        _ = services.RegisterRepositoryWithBulkOperations<IVatPostingRepository, VatPostingRepository>();

        return services;
    }

    /// <summary>
    /// Registers one scoped repository under its own interface and under IDomainEventAccessor and
    /// IBulkSaver, so all three are that one instance within a scope. For example, in a single
    /// scope the VatSummaryRepository resolved through IVatSummaryRepository and through IBulkSaver
    /// is the same object.
    /// </summary>
    private static IServiceCollection RegisterRepositoryWithBulkOperations<TInterface, TRepository>(
  this IServiceCollection services)
  where TInterface : class
  where TRepository : class, TInterface, IDomainEventAccessor, IBulkSaver
    {
        // The concrete type is registered first and the other entries forward to it. Registering
        // each interface with its own implementation would give each one a separate instance.
        _ = services.AddScoped<TRepository>();
        _ = services.AddScoped<TInterface>(s => s.GetRequiredService<TRepository>());
        _ = services.AddScoped<IDomainEventAccessor>(s => s.GetRequiredService<TRepository>());
        _ = services.AddScoped<IBulkSaver>(s => s.GetRequiredService<TRepository>());

        return services;
    }

    /// <summary>
    /// Resolves each handler once from the root provider and subscribes it under the subscriber
    /// name "vat". That one handler instance receives every event of its type for the life of the
    /// process.
    /// </summary>
    private static void SubscribeToEvents(IEventsBus eventBus)
    {
        // A handler that has not been registered by AddIntegrationEvents makes GetRequiredService
        // throw here, at the end of Initialize.
        var postingsChangedIntegrationEventHandler = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<PostingsChangedIntegrationEvent>>();
        eventBus.Subscribe<PostingsChangedIntegrationEvent>("vat", postingsChangedIntegrationEventHandler);

        var reportTransactionCreatedIntegrationEventHandler = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<ReportTransactionCreatedIntegrationEvent>>();
        eventBus.Subscribe<ReportTransactionCreatedIntegrationEvent>("vat", reportTransactionCreatedIntegrationEventHandler);

        var reportTransactionDeletedIntegrationEventHandler = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<ReportTransactionDeletedIntegrationEvent>>();
        eventBus.Subscribe<ReportTransactionDeletedIntegrationEvent>("vat", reportTransactionDeletedIntegrationEventHandler);

        var reportTransactionPaidIntegrationEventHandler = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<ReportTransactionPaidIntegrationEvent>>();
        eventBus.Subscribe<ReportTransactionPaidIntegrationEvent>("vat", reportTransactionPaidIntegrationEventHandler);

        var reportTransactionUnpaidIntegrationEventHandler
            = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<ReportTransactionUnpaidIntegrationEvent>>();
        eventBus.Subscribe<ReportTransactionUnpaidIntegrationEvent>("vat", reportTransactionUnpaidIntegrationEventHandler);

        var tenantDeletedIntegrationEventHandler = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<TenantDeletedIntegrationEvent>>();
        eventBus.Subscribe<TenantDeletedIntegrationEvent>("vat", tenantDeletedIntegrationEventHandler);

        var transactionsCommittedDeletedIntegrationEventHandler = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<TransactionsCommittedDeletedIntegrationEvent>>();
        eventBus.Subscribe<TransactionsCommittedDeletedIntegrationEvent>("vat", transactionsCommittedDeletedIntegrationEventHandler);
        // Tenant verification, like tenant deletion, is subscribed here with the same "vat"
        // subscriber name as the posting and transaction events.
        var tenantVerifiedIntegrationEventHandler = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<TenantVerifiedIntegrationEvent>>();
        eventBus.Subscribe<TenantVerifiedIntegrationEvent>("vat", tenantVerifiedIntegrationEventHandler);
    }
}
