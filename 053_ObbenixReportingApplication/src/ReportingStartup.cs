/*
 * Hooks a reporting module into an ASP.NET Core host while the module's own services live in a
 * separate service provider that this class builds itself. AddReporting puts bridges into the host
 * container that resolve through ReportingModuleScope against that private provider, and it adds
 * host-side services for attachments. UseReporting collects host services and passes them to
 * Initialize, which builds the private container into a static field and subscribes integration
 * event handlers. UseReporting also registers tenant database and tenant initializers and a
 * host-started callback that migrates the master database, seeds default reports and starts outbox
 * processing. Any access to RootServiceProvider throws until Initialize has run, and queued
 * per-database report migrations wait until the startup callback succeeds.
 */
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Reflection;
using Polly;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Behaviour;
using Obbenix.Reporting.Application.Common.Interfaces.TenantDb;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Features.Services;
using Obbenix.Reporting.Application.Features.Import.Services;
using Obbenix.Reporting.Application.Features.UserPreferences.Services;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.Reporting.Migration;
using Obbenix.Reporting.Application.Features.Migrations;
using Obbenix.Reporting.Application.Infrastructure.Caching;
using Obbenix.Reporting.Application.Infrastructure.EventLog.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.EventReplay.TenantDb;
using Obbenix.Reporting.Application.Infrastructure.Localization;
using Obbenix.Reporting.Application.Infrastructure.Outbox.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Outbox.TenantDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Services;
using Obbenix.Reporting.Application.Domain.Common;
using Obbenix.Fa.Reporting.Contracts.Interfaces;
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Http.Features;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Extentions;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Obbenix.Fa.BuildingBlocks.Application.ModuleHealth;
using Obbenix.Fa.BuildingBlocks.Application.Modules;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Obbenix.Fa.BuildingBlocks.Application.Services;
using Obbenix.Fa.BuildingBlocks.Application.Services.UniqueNameService;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Helpers;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.ExportImport;
using Obbenix.Reporting.Application.Infrastructure;
using Obbenix.Fa.Tenants.IntegrationEvents;

namespace Obbenix.Reporting.Application
{
    /// <summary>
    /// Static extension methods used by the host's startup code: registration first (AddReporting,
    /// AddReportingControllers), then UseReporting once the host container exists, then
    /// MapReporting for the SignalR hubs.
    /// </summary>
    public static class ReportingStartup
    {
        /// <summary>
        /// The module's private provider, shared by every call in the process; it stays null until
        /// Initialize runs and is replaced if Initialize runs again.
        /// </summary>
        private static IServiceProvider? _rootServiceProvider;


        /// <summary>
        /// Throws ApplicationException when read before Initialize; the lambdas registered in
        /// AddReporting read it only when the host resolves them, so registering them before
        /// initialization is fine.
        /// </summary>
        private static IServiceProvider RootServiceProvider => _rootServiceProvider ?? throw new ApplicationException("Module not initialized");

        /// <summary>
        /// Resolved from the module provider on each access; the manager comes from AddModuleHealth
        /// in Initialize.
        /// </summary>
        private static IModuleHealthManager HealthManager => RootServiceProvider.GetRequiredService<IModuleHealthManager>();

        /// <summary>
        /// Adds this assembly as an MVC application part, so MVC discovers the controllers compiled
        /// into it.
        /// </summary>
        public static IMvcBuilder AddReportingControllers(this IMvcBuilder mvcBuilder)
        {
            return mvcBuilder.AddApplicationPart(typeof(ReportingStartup).Assembly);
        }

        public static IServiceCollection AddReporting(this IServiceCollection services)
        {
            // The provider is passed as a lambda so it is read lazily, after UseReporting has
            // built it.
            services.AddModuleScope<ReportingModuleScope>(() => RootServiceProvider);

            // bridge all module public services
            services.BridgeScoped<ReportingModuleScope, IReportingModule>();

            // Host-side singleton that forwards to the module's health provider; the host must not
            // resolve it before Initialize, or RootServiceProvider throws.
            services.AddSingleton<IModuleHealthProvider>(_ =>
                RootServiceProvider.GetRequiredService<IModuleHealthProvider>());

            // Export and import go through transient bridges, so each host resolution gets a fresh
            // module-side instance.
            services.BridgeTransient<ReportingModuleScope, Obbenix.Fa.BuildingBlocks.Application.Import.IModuleDataExporter>();
            services.BridgeTransient<ReportingModuleScope, Obbenix.Fa.BuildingBlocks.Application.Import.IModuleDataImporter>();

            // The host can resolve these handlers as well; SubscribeToEvents gets its own
            // instances straight from the module provider.
            services.BridgeScoped<ReportingModuleScope, IIntegrationEventHandler<TenantDeletedIntegrationEvent>>();
            services.BridgeScoped<ReportingModuleScope, IIntegrationEventHandler<Obbenix.Fa.LegacyServer.IntegrationEvents.UserGroupDeletedIntegrationEvent>>();

            services.BridgeScoped<ReportingModuleScope, IReportingProvider>();

            services.BridgeScoped<ReportingModuleScope, ILegacyReportingService>();

            // The attachments API at api/reporting/attachments (Api/Attachments/AttachmentController):
            // its services live in the host, on the current request and the module.
            services.AddHttpContextAccessor();
            // An in-process IDistributedCache for the host, backed by memory and not shared
            // between processes.
            services.AddDistributedMemoryCache();
            services.AddSingleton<Cache.IRedisCacheService, Cache.RedisCacheService>();
            services.AddSingleton<Fa.BuildingBlocks.Application.Storage.AttachmentSettings>();
            // One RequestContext per request scope backs the next three interfaces, so a value set
            // through ILanguageSetter is seen by ICurrentTenant and IRequestStream in the same
            // request.
            services.AddScoped<Services.Tenancy.RequestContext>();
            services.AddScoped<Services.Tenancy.ICurrentTenant>(sp => sp.GetRequiredService<Services.Tenancy.RequestContext>());
            services.AddScoped<API.IRequestStream>(sp => sp.GetRequiredService<Services.Tenancy.RequestContext>());
            services.AddScoped<API.ILanguageSetter>(sp => sp.GetRequiredService<Services.Tenancy.RequestContext>());
            // Attachment service registered in the host container, scoped to the request.
            services.AddScoped<Fa.BuildingBlocks.Application.Services.Attachments.IAttachmentService, Api.Attachments.AttachmentService>();
            // In the module, IInternalAttachmentApi is mapped to LegacyReportingContractService
            // (see Initialize).
            services.BridgeScoped<ReportingModuleScope, API.IInternalAttachmentApi>();

            return services;
        }

        /// <summary>
        /// Each transient resolution opens a new module scope and returns the test-support service
        /// from it, so it shares no scoped state with other module calls.
        /// </summary>
        public static IServiceCollection AddReportingTestSupport(this IServiceCollection services)
        {
            // Resolved lazily, so this registration may come before UseReporting, but resolving it
            // before Initialize throws.
            services.AddTransient<IReportingModuleTestSupport>(_ =>
                RootServiceProvider.CreateScope().ServiceProvider.GetRequiredService<IReportingModuleTestSupport>());
            return services;
        }

        /// <summary>
        /// Must run after the host container is built. Every service below except ITenantService is
        /// required and throws Exception if missing. updateReports turns on report migrations and
        /// default-report seeding.
        /// </summary>
        public static IApplicationBuilder UseReporting(this IApplicationBuilder app, bool updateReports)
        {
            IServiceDiscovery serviceDiscovery = app.ApplicationServices.GetService<IServiceDiscovery>() ?? throw new Exception("IServiceDiscovery is not registered");
            IExecutionContextAccessor executionContextAccessor = app.ApplicationServices.GetService<IExecutionContextAccessor>() ?? throw new Exception("IExecutionContextAccessor is not registered");
            IReportGroupVisibilityProvider reportGroupVisibilityProvider = app.ApplicationServices.GetService<IReportGroupVisibilityProvider>() ?? throw new Exception("IReportGroupVisibilityProvider is not registered");
            // When null, Initialize registers the module's own TenantService instead.
            ITenantService? tenantService = app.ApplicationServices.GetService<ITenantService>(); // optional
            ILogger logger = app.ApplicationServices.GetService<ILogger>() ?? throw new Exception("ILogger is not registered");
            ITenantDbRegistry tenantDbRegistry = app.ApplicationServices.GetService<ITenantDbRegistry>() ?? throw new Exception("ITenantDbRegistry is not registered");
            ILegacyReportManager legacyReportManager = app.ApplicationServices.GetService<ILegacyReportManager>() ?? throw new Exception("ILegacyReportManager is not registered");
            IEventsBus eventsBus = app.ApplicationServices.GetService<IEventsBus>() ?? throw new Exception("IEventsBus is not registered");
            IHostApplicationLifetime lifeTime = app.ApplicationServices.GetService<IHostApplicationLifetime>() ?? throw new Exception("IHostApplicationLifetime is not registered");
            ILicenseService licenseService = app.ApplicationServices.GetService<ILicenseService>() ?? throw new Exception("ILicenseService is not registered");
            ITenantWorkQueue tenantWorkQueue = app.ApplicationServices.GetService<ITenantWorkQueue>() ?? throw new Exception("ITenantWorkQueue is not registered");
            IGlobalWorkQueue globalWorkQueue = app.ApplicationServices.GetService<IGlobalWorkQueue>() ?? throw new Exception("IGlobalWorkQueue is not registered");
            IMasterDbInfo masterDbInfo = app.ApplicationServices.GetService<IMasterDbInfo>() ?? throw new Exception("IMasterDbInfo is not registered");
            ICurrentUserAccountService currentUserAccountService = app.ApplicationServices.GetService<ICurrentUserAccountService>() ?? throw new Exception("ICurrentUserAccountService is not registered");

            // Hub contexts and legacy services are passed as factories: hub contexts are resolved
            // when a module scope creates a ReportingNotifier, and each legacy service is resolved
            // from a new host scope the first time the module singleton is requested.
            Initialize(masterDbInfo, eventsBus, executionContextAccessor, currentUserAccountService, serviceDiscovery, reportGroupVisibilityProvider, tenantDbRegistry, legacyReportManager, tenantWorkQueue, globalWorkQueue, logger, licenseService, () => app.ApplicationServices.GetRequiredService<Microsoft.AspNetCore.SignalR.IHubContext<ReportsHub>>(), () => app.ApplicationServices.GetRequiredService<Microsoft.AspNetCore.SignalR.IHubContext<AttachmentsHub>>(), tenantService, () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<Fa.LegacyServer.Contracts.ILegacyTenantService>(), () => app.ApplicationServices.CreateScope().ServiceProvider.GetRequiredService<Fa.LegacyServer.Contracts.ILegacyMasterDataService>());

            // A gate for per-database report migrations. It is completed only when the startup
            // callback has migrated the master database and seeded reports; if startup fails or is
            // cancelled it never completes and those migrations stay waiting.
            var initReports = new TaskCompletionSource<bool>();
            if (updateReports)
            {
                // For each tenant database this marks the database unhealthy, waits on the gate,
                // then queues MigrateReports on the global queue. For a database with Id 7 the
                // health key is "Report-Db-Migration-Tenant7" and the job name is
                // "ReportModule-migrate-reports-7".
                tenantDbRegistry.AddDbInitializer(
                    "ReportModule-migrate-reports",
                    async (dbInfo, cancellationToken) =>
                    {
                        var key = $"Report-Db-Migration-Tenant{dbInfo.Id}";
                        HealthManager.SetTenantUnhealthy(key);

                        // The initializer itself does not return until master startup has
                        // finished.
                        await initReports.Task;
                        // The initializer returns once the job is queued; the key turns healthy
                        // only after the queued command completes, and stays unhealthy if the
                        // command throws.
                        await globalWorkQueue.EnqueueAsync($"ReportModule-migrate-reports-{dbInfo.Id}", async ct =>
                        {
                            await SendCommand(new MigrateReports(dbInfo.Id), cancellationToken);
                            HealthManager.SetTenantHealthy(key);
                        });
                    });
                // migrate tenant report data when new tenant is registered
                tenantDbRegistry.AddTenantInitializer(
                    "ReportModule-migrate-tenant-report-data",
                    async (tenantInfo, cancellationToken) =>
                    {
                        var key = $"Report-Data-Migration-Tenant{tenantInfo.Identity.ExternalId}";
                        HealthManager.SetTenantUnhealthy(key);

                        await globalWorkQueue.EnqueueAsync($"ReportModule-migrate-tenant-report-data-{tenantInfo.Identity.ExternalId}", async ct =>
                        {
                            // The command runs in its own module scope via SendCommand.
                            await SendCommand(new MigrateTenantReportData(tenantInfo.Identity.ExternalId, false), cancellationToken);
                            HealthManager.SetTenantHealthy(key);
                        });
                    },
                    (_, _) => Task.CompletedTask);
            }

            // This runs once the host has started, on a fire-and-forget async callback. Exceptions
            // thrown after the first await do not return to Register: an exception escaping this
            // async void callback would end the process, so a failure is only logged and leaves
            // the health key unhealthy.
            lifeTime.ApplicationStarted.Register(async () =>
            {
                // Resets every health key, then holds the database key unhealthy until startup
                // finishes.
                HealthManager.ClearAll();
                var key = "ReportModule-DB-Startup-Init";
                HealthManager.SetDbUnhealthy(key);

                // Cancels with host shutdown, so stopping during the wait or the migration ends in
                // OperationCanceledException and a quiet return.
                var cancellationToken = lifeTime.ApplicationStopping;
                // A dedicated scope so that the scoped DbContext and IReportingModule are disposed
                // when startup ends.
                using (var scope = RootServiceProvider.CreateScope())
                {
                    IServiceProvider sp = scope.ServiceProvider;
                    var logger = sp.GetRequiredService<ILogger>();
                    try
                    {
                        logger.LogInformation("Waiting until master DB available...");
                        // Migrating is pointless until the master database is reachable, so this
                        // waits first.
                        await masterDbInfo.WaitUntilAvailableAsync(cancellationToken);
                        logger.LogInformation("Finish waiting master DB");

                        // Applies pending EF Core migrations for ReportingDbContext; AddDb puts
                        // the history table in the "reporting" schema.
                        await sp.GetRequiredService<ReportingDbContext>().Database.MigrateAsync(cancellationToken);
                        if (updateReports)
                        {
                            // add master default reports
                            var reportFileName = Assembly.GetExecutingAssembly().GetManifestResourceNames().FirstOrDefault(n => n.Contains("DefaultReports.json"));
                            if (reportFileName != null)
                            {
                                using Stream? stream = Assembly.GetExecutingAssembly()
                                    .GetManifestResourceStream(reportFileName);
                                // Goes through the module's Send, so the command passes the
                                // MediatR pipeline behaviours set up in Initialize.
                                if (stream != null)
                                    await sp.GetRequiredService<IReportingModule>()
                                        .Send(new RefreshDefaultReportsCommand(stream, true), cancellationToken);
                            }
                        }

                        // Outbox processing starts only after migration and seeding have
                        // succeeded.
                        sp.GetRequiredService<IOutboxProcessor>().Process(cancellationToken);
                    }
                    catch (OperationCanceledException)
                    {
                        // Returns without marking the database healthy or opening the gate.
                        return;
                    }
                    catch (Exception ex)
                    {
                        logger.LogError(ex, "An error occurred while migrating reporting database.");
                        return;
                    }

                    // The database is marked healthy before the gate opens, and opening the gate
                    // lets the queued per-database report migrations go ahead.
                    HealthManager.SetDbHealthy(key);
                    initReports.SetResult(true);
                }
            });

            return app;
        }

        /// <summary>
        /// Builds the module's private container. Host instances are registered as singletons or
        /// factories so the module shares them, module-only services are added next to them, and
        /// the provider is stored before the event subscriptions that depend on it.
        /// </summary>
        private static void Initialize(
            IMasterDbInfo masterDbInfo,
            IEventsBus eventsBus,
            IExecutionContextAccessor executionContextAccessor,
            ICurrentUserAccountService currentUserAccountService,
            IServiceDiscovery serviceDiscovery,
            IReportGroupVisibilityProvider reportGroupVisibilityProvider,
            ITenantDbRegistry tenantDbRegistry,
            ILegacyReportManager legacyReportManager,
            ITenantWorkQueue tenantWorkQueue,
            IGlobalWorkQueue globalWorkQueue,
            ILogger logger,
            ILicenseService licenseService,
            Func<Microsoft.AspNetCore.SignalR.IHubContext<ReportsHub>> reportsHubContextFactory,
            Func<Microsoft.AspNetCore.SignalR.IHubContext<AttachmentsHub>> attachmentsHubContextFactory,
            ITenantService? tenantService,
            Func<Fa.LegacyServer.Contracts.ILegacyTenantService> legacyTenantServiceFactory,
            Func<Fa.LegacyServer.Contracts.ILegacyMasterDataService> legacyMasterDataServiceFactory)
        {
            // A new collection separate from the host's; nothing here is visible to the host
            // except through the bridges in AddReporting.
            var services = new ServiceCollection();
            services.AddSingleton<IMasterDbInfo>(masterDbInfo);

            // logger
            services.AddSingleton(eventsBus);
            services.AddSingleton(serviceDiscovery);
            services.AddSingleton(logger);
            services.AddSingleton(tenantWorkQueue);
            services.AddSingleton(globalWorkQueue);
            // The module builds its own LoggerFactory, separate from the host's.
            services.AddSingleton<ILoggerFactory, LoggerFactory>();

            // module
            services.AddScoped<IReportingModule, ReportingModule>();
            services.AddScoped<IReportingModuleTestSupport, ReportingModuleTestSupport>();

            // Scoped registration that returns the same host instance in every scope.
            services.AddScoped<ILegacyReportManager>(_ => legacyReportManager);

            services.AddSingleton<ILicenseService>(licenseService);

            // Module health tracking + readiness provider
            services.AddModuleHealth();

            // events
            services.AddScoped<IOutbox, OutboxAccessor>();
            // Master-database outbox: scoped accessor and trigger, with one singleton processor
            // for the module.
            services.AddSingleton<IOutboxProcessor, OutboxProcessor>();
            services.AddScoped<IOutboxProcessingTrigger, OutboxProcessingTrigger>();

            services.AddScoped<ITenantOutbox, TenantOutboxAccessor>();
            // The tenant-database outbox follows the same pattern.
            services.AddSingleton<ITenantOutboxProcessor, TenantOutboxProcessor>();
            services.AddScoped<ITenantOutboxProcessingTrigger, TenantOutboxProcessingTrigger>();

            services.AddSingleton<IMasterDbIdProvider, MasterDbIdProvider>();
            services.AddScoped<IEventLogAccessor, EventLogAccessor>();
            services.AddScoped<IReportVisibilityEventScheduler, ReportVisibilityEventScheduler>();
            services.AddScoped<IAttachmentVisibilityEventScheduler, AttachmentVisibilityEventScheduler>();
            services.AddSingleton<IReportVisibilityCache, ReportVisibilityCache>();
            services.AddSingleton<IReportVisibilityCacheWarmer, ReportVisibilityCacheWarmer>();
            services.AddSingleton<IAttachmentVisibilityCache, AttachmentVisibilityCache>();
            services.AddSingleton<IAttachmentVisibilityCacheWarmer, AttachmentVisibilityCacheWarmer>();

            // LegacyReportMap.Load(null) runs lazily, on first resolution, and its result is
            // reused after that.
            services.AddSingleton<ILegacyReportMap>(_ => LegacyReportMap.Load(null));

            // tenant event replay
            services.AddSingleton<IEventReplayProcessor, EventReplayProcessor>();
            services.AddScoped<IEventReplayProcessingTrigger, EventReplayProcessingTrigger>();

            //add services
            services.AddValidatorsFromAssembly(typeof(ReportingStartup).Assembly);

            // MediatR wraps handlers with behaviours in registration order, with the first
            // registered outermost. So exception handling surrounds authorization, then
            // validation, tenant availability, performance timing, and the master and tenant units
            // of work closest to the handler. Reordering changes, for example, whether a failed
            // validation ever reaches a unit of work.
            services.AddMediatR(c =>
            {
                c.RegisterServicesFromAssembly(typeof(ReportingStartup).Assembly);
                c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(UnhandledExceptionBehaviour<,>));
                c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(AuthorizationBehaviour<,>));
                c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(ValidationBehaviour<,>));
                c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(TenantAvailabilityBehaviour<,>));
                c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(PerformanceBehaviour<,>));
                c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(MasterDbUnitOfWorkBehaviour<,>));
                c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(TenantDbUnitOfWorkBehaviour<,>));
            });

            //localization
            services.AddScoped<IStringLocalizerFactory, StringLocalizerFactory>();
            services.AddLocalization(opts =>
            {
                // Resource files are looked up under the "Resources" folder.
                opts.ResourcesPath = "Resources";
            });

            //persistence
            AddDb(services);
            // Registers the tenant DbContext together with its migration, initialization and
            // removal delegates.
            services.AddTenantDb(tenantDbRegistry, tenantWorkQueue, logger);

            services.AddTransient<ILocalizationService, LocalizationService>();
            services.AddTransient<IUniqueNameService, UniqueNameService>();
            services.AddTransient<ILocalizedUniqueNameService, LocalizedUniqueNameService>();
            services.AddTransient<IReportGroupVisibilityProvider>(_ => reportGroupVisibilityProvider);

            // user preferences
            services.AddScoped<IUserReportJobPreferencesService, UserReportJobPreferencesService>();
            services.AddScoped<IUserReportPreferencesService, UserReportPreferencesService>();
            services.AddScoped<IUserAttachmentsPreferencesService, UserAttachmentsPreferencesService>();

            services.AddTransient<IDateTime, DateTimeService>();
            // The same class backs both interfaces through two separate registrations, so each
            // interface resolves to its own instance within a scope.
            services.AddScoped<IModuleDataImporter, ReportingModuleDataImporterExporter>();
            services.AddScoped<IModuleDataExporter, ReportingModuleDataImporterExporter>();

            services.AddScoped<IReportingProvider, ReportingProvider>();
            services.AddScoped<IReportsQuery, ReportsQuery>();
            // Likewise, LegacyReportingContractService serves two interfaces as two separate
            // scoped instances.
            services.AddScoped<ILegacyReportingService, LegacyReportingContractService>();
            services.AddScoped<API.IInternalAttachmentApi, LegacyReportingContractService>();

            // expose current user account to execution context
            services.AddScoped<IForcableExecutionContextAccessor>(_ => new ForcableExecutionContextAccessor(
                executionContextAccessor, currentUserAccountService))
                .AddScoped<IExecutionContextAccessor>(sp => sp.GetRequiredService<IForcableExecutionContextAccessor>());
            services.AddSingleton(currentUserAccountService);
            services.AddTenantIdentityAccessor();

            // legacy server service
            services.AddSingleton<Fa.LegacyServer.Contracts.ILegacyTenantService>(_ => legacyTenantServiceFactory());
            services.AddSingleton<Fa.LegacyServer.Contracts.ILegacyMasterDataService>(_ => legacyMasterDataServiceFactory());

            // tenant service
            if (tenantService == null) services.AddTransient<ITenantService, TenantService>();
            else services.AddTransient<ITenantService>(_ => tenantService);


            // cross handler objects
            services.AddScoped<IReportingNotifier>(_ => new ReportingNotifier(reportsHubContextFactory(), attachmentsHubContextFactory()));

            //events
            services.AddDomainEvents(typeof(ReportingStartup).Assembly);
            services.AddIntegrationEvents(typeof(ReportingStartup).Assembly);

            // RootServiceProvider is usable from here on; SubscribeToEvents must come after this
            // because it resolves through it.
            _rootServiceProvider = services.BuildServiceProvider();

            SubscribeToEvents(eventsBus);

        }

        /// <summary>
        /// Maps the two SignalR hubs; call it during endpoint routing setup.
        /// </summary>
        public static IEndpointRouteBuilder MapReporting(this IEndpointRouteBuilder builder)
        {
            builder.MapHub<ReportsHub>("/hubs/reports");
            builder.MapHub<AttachmentsHub>("/hubs/attachments");
            return builder;
        }

        /// <summary>
        /// Both the connection factory and the DbContext read the master connection string from
        /// IMasterDbInfo when they are resolved, not when they are registered.
        /// </summary>
        private static void AddDb(IServiceCollection services)
        {
            //connection
            services.AddScoped<ISqlConnectionFactory>(sp => new SqlConnectionFactory(sp.GetRequiredService<IMasterDbInfo>().ConnectionString));

            // persistence
            services.AddDbContext<ReportingDbContext>((sp, options) =>
            {
                var connectionString = sp.GetRequiredService<IMasterDbInfo>().ConnectionString;
                options
                    .UseSqlServer(connectionString,
                        sqlOptions =>
                        {
                            // Failed commands are retried up to 5 times with delays capped by the
                            // shared constant; errorNumbersToAdd null adds no SQL error numbers
                            // beyond the defaults.
                            sqlOptions.EnableRetryOnFailure(
                                maxRetryCount: 5,
                                maxRetryDelay: Fa.BuildingBlocks.Application.Const.SQL_MAX_RETRY_DELAY,
                                errorNumbersToAdd: null);
                            sqlOptions.UseCompatibilityLevel(100); // For SQL Server 2008
                            sqlOptions.MigrationsAssembly(typeof(ReportingDbContext).Assembly.FullName);
                            // Keeps this module's migration history in its own "reporting" schema
                            // table.
                            sqlOptions.MigrationsHistoryTable("__EFMigrationsHistory", "reporting");
                        })
                    .LogTo(Console.WriteLine, Microsoft.Extensions.Logging.LogLevel.Error);
            }, ServiceLifetime.Scoped, ServiceLifetime.Scoped);
        }

        /// <summary>
        /// Registers TenantReportingDbContext under "ReportModule" with three delegates: one
        /// migrates a tenant database, one initializes a tenant, and one handles tenant removal.
        /// </summary>
        private static IServiceCollection AddTenantDb(this IServiceCollection services, ITenantDbRegistry tenantDbRegistry, ITenantWorkQueue tenantWorkQueue, ILogger logger)
        {
            services.AddTenantDb<TenantReportingDbContext>("ReportModule", tenantDbRegistry, async (dbInfo, cancellationToken) =>
            {
                // One health key per database, for example "Report-Tenant-Db-7" for Id 7.
                var tenantDbHelthyKey = "Report-Tenant-Db-" + dbInfo.Id;
                HealthManager.SetTenantUnhealthy(tenantDbHelthyKey);
                // The context is created directly from the connection string, so the migration does
                // not depend on a tenant identity.
                using var context = TenantReportingDbContextFactory.Create(dbInfo.ConnectionString, checkDatabaseExists: false);
                // If the migration throws, SetTenantHealthy below is skipped and the key stays
                // unhealthy.
                await context.Database.MigrateAsync(cancellationToken);
                HealthManager.SetTenantHealthy(tenantDbHelthyKey);
            }, async (tenant, cancellationToken) =>
            {
                // Runs in a new module scope and does four steps in sequence: tenant outbox, event
                // replay, then warming both visibility caches with the tenant's connection string.
                // If any step throws, the later steps are skipped and the key stays unhealthy.
                var tenantInitKey = $"Tenant-Initialization-{tenant.Identity.ExternalId}";
                HealthManager.SetTenantUnhealthy(tenantInitKey);

                using var scope = RootServiceProvider.CreateScope();
                var sp = scope.ServiceProvider;

                await sp.GetRequiredService<ITenantOutboxProcessor>().Process(tenant.Identity.ExternalId, cancellationToken);
                await sp.GetRequiredService<IEventReplayProcessor>().Process(tenant.Identity.ExternalId, cancellationToken);
                await sp.GetRequiredService<IReportVisibilityCacheWarmer>().WarmTenantAsync(tenant.Identity, tenant.DbInfo.ConnectionString, cancellationToken);
                await sp.GetRequiredService<IAttachmentVisibilityCacheWarmer>().WarmTenantAsync(tenant.Identity, tenant.DbInfo.ConnectionString, cancellationToken);

                HealthManager.SetTenantHealthy(tenantInitKey);
            }, (tenant, _) =>
            {
                // Cancel any queued jobs for this tenant and remove it from the visibility caches
                tenantWorkQueue.CancelTenant(tenant.Identity.ExternalId);
                // Both caches are module singletons, so they are resolved from the root provider
                // with no scope.
                RootServiceProvider.GetRequiredService<IReportVisibilityCache>().RemoveTenant(tenant.Identity.ExternalId);
                RootServiceProvider.GetRequiredService<IAttachmentVisibilityCache>().RemoveTenant(tenant.Identity.ExternalId);
                return Task.CompletedTask;
            });

            return services;
        }

        /// <summary>
        /// Запускает команду модуля в отдельной области (scope) из фонового контекста.
        /// </summary>
        /// <typeparam name="TResult">Тип результата команды.</typeparam>
        /// <param name="command">Команда, реализующая ICommand.</param>
        /// <param name="cancellationToken">Токен отмены операции.</param>
        /// <exception cref="InvalidOperationException">Выбрасывается, если модуль не зарегистрирован в DI-контейнере.</exception>
        private static async Task SendCommand<TResult>(ICommand<TResult> command, CancellationToken cancellationToken)
        {
            using var scope = RootServiceProvider.CreateScope();
            var service = scope.ServiceProvider.GetRequiredService<IReportingModule>();
            await service.Send(command, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Each handler is resolved once from the module's root provider, and that same instance is
        /// subscribed to the bus under the name "reporting".
        /// </summary>
        private static void SubscribeToEvents(IEventsBus eventBus)
        {
            // Tenant lifecycle handling
            var tenantDeletedIntegrationEvent = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<TenantDeletedIntegrationEvent>>();
            eventBus.Subscribe<TenantDeletedIntegrationEvent>("reporting", tenantDeletedIntegrationEvent);

            var userGroupDeletedIntegrationEvent = RootServiceProvider.GetRequiredService<IIntegrationEventHandler<Fa.LegacyServer.IntegrationEvents.UserGroupDeletedIntegrationEvent>>();
            eventBus.Subscribe<Fa.LegacyServer.IntegrationEvents.UserGroupDeletedIntegrationEvent>("reporting", userGroupDeletedIntegrationEvent);

        }
    }
}
