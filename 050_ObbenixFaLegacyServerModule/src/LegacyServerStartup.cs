/*
 * Connects the legacy server module to an ASP.NET Core host while giving the module its own
 * dependency-injection container, built separately from the host's. AddLegacyServerModule
 * registers host-side entries that resolve through static fields, and those fields stay null until
 * UseLegacyServerModule runs Initialize. Initialize builds the module container, seeds the static
 * ServiceLocator and ServerServiceLocator, creates the TzServer and subscribes integration event
 * handlers. UseLegacyServerModule then ties the server's start and stop to the host lifetime, and
 * MapLegacyServer exposes the report-generator SignalR hub. The required order is
 * AddLegacyServerModule, then UseLegacyServerModule, and only after that resolving any of the
 * module-backed host services.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.LegacyServer.Module.Application.Behaviour;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Infrastructure.Services;
using Obbenix.Fa.LegacyServer.Module.Infrastructure;
using System;
using System.Threading;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Hosting;
using Obbenix.Fa.LegacyServer.Module.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Contracts;
using ObbenixLib;
using JalraRex.Services.Reporting;
using JalraRex.Services;
using MediatR;
using JalraRex;
using JalraRex.Configurations;
using IxtaVik;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Modules;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;
using Obbenix.Fa.Vats.IntegrationEvents;
using Obbenix.Fa.Reporting.IntegrationEvents;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Obbenix.Fa.Vats.Contracts.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Microsoft.AspNetCore.SignalR;
using Obbenix.Fa.Vats.Application.Application.Common;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using JalraRex.Action.Transaction.DomainEvents;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Fa.BuildingBlocks.Application.ModuleHealth;
using Obbenix.Fa.BuildingBlocks.Application.Extentions;
using Obbenix.Fa.Reporting.Contracts.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module;

public static class LegacyServerStartup
{
    /// <summary>
    /// The module's own container, assigned near the end of Initialize. Every lambda that reads
    /// RootServiceProvider fails until it is set.
    /// </summary>
    private static IServiceProvider? _rootServiceProvider;
    /// <summary>
    /// The TzServer created in Initialize. The host singletons for IMasterDbInfo and both health
    /// interfaces are resolved from a new scope of this server.
    /// </summary>
    private static IServer? _server;
    /// <summary>
    /// Captured here and applied later in Initialize to ServerServiceLocator.SettingsProvider. It
    /// stays null if AddLegacyServerModule was not called before UseLegacyServerModule.
    /// </summary>
    private static Action<ISettingsProvider>? _configureOptions;

    /// <summary>
    /// Throws ApplicationException rather than returning null, so early resolution fails loudly
    /// instead of passing a null provider on.
    /// </summary>
    private static IServiceProvider RootServiceProvider => _rootServiceProvider
        ?? throw new ApplicationException("Module not initialized");

    /// <summary>
    /// Resolves from the module container, whose IModuleHealthManager registration calls back into
    /// the host's services.
    /// </summary>
    private static IModuleHealthManager HealthManager => RootServiceProvider
        .GetRequiredService<IModuleHealthManager>();

    /// <summary>
    /// Registers MVC controllers owned by this module.
    /// Call this from the host's AddControllers chain.
    /// </summary>
    public static IMvcBuilder AddLegacyServerControllers(this IMvcBuilder mvcBuilder)
    {
        // Adding this assembly as an application part lets MVC discover the controllers defined in
        // it.
        return mvcBuilder
            .AddApplicationPart(typeof(LegacyServerStartup).Assembly);
    }

    public static IServiceCollection AddLegacyServerModule(this IServiceCollection services,
        Action<ISettingsProvider>? configureServerOptions = null)
    {
        // Stored statically, so a second call replaces the earlier callback.
        _configureOptions = configureServerOptions;

        // The provider is passed as a factory, so registration works before the module container
        // exists. Actual resolution before UseLegacyServerModule throws.
        services.AddModuleScope<LegacyServerModuleScope>(() => RootServiceProvider);
        // Each host-side interface is backed by the scoped implementation that Initialize
        // registers in the module container under the same contract.
        services.BridgeScoped<LegacyServerModuleScope, Application.Contracts.ILegacyServerModule>();
        services.BridgeScoped<LegacyServerModuleScope, Contracts.ILegacyTransactionService>();
        services.BridgeScoped<LegacyServerModuleScope, Contracts.ILegacyAccountService>();
        services.BridgeScoped<LegacyServerModuleScope, Contracts.ILegacyVatService>();
        services.BridgeScoped<LegacyServerModuleScope, Contracts.ILegacyTenantService>();
        services.BridgeScoped<LegacyServerModuleScope, Contracts.ILegacyMasterDataService>();
        services.BridgeScoped<LegacyServerModuleScope, Contracts.ILegacyBudgetService>();
        services.BridgeScoped<LegacyServerModuleScope, Contracts.ILegacyCoaService>();
        services.BridgeScoped<LegacyServerModuleScope, Contracts.ILegacyCostCenterService>();
        services.BridgeScoped<LegacyServerModuleScope, Contracts.ILegacyPostingSource>();
        services.BridgeScoped<LegacyServerModuleScope, Contracts.ILegacyPartyService>();

        services.BridgeScoped<LegacyServerModuleScope, Obbenix.Fa.BuildingBlocks.Application.Authorization.ITenantAccessAuthorizer>();

        // Resolved from the module container, which registers TenantProvisioningFailures as a
        // singleton, so host and module share one instance.
        services.AddSingleton<ITenantProvisioningFailures>(_ => RootServiceProvider.GetRequiredService<ITenantProvisioningFailures>());

        // While _server is null the ?. yields null and the ?? throws. After the first successful
        // resolution, the host keeps the result because the registration is a singleton.
        services.AddSingleton<IMasterDbInfo>((_ =>
            (_server?.CreateScope().ServiceProvider.GetRequiredService<IMasterDbInfo>()) ?? throw new ApplicationException("Module not initialized. Call Use UseLegacyServerModule")));

        services.AddSingleton<IModuleHealthProvider>((_ =>
            (_server?.CreateScope().ServiceProvider.GetRequiredService<IModuleHealthProvider>()) ?? throw new ApplicationException("Module not initialized. Call Use UseLegacyServerModule")));

        // The module container's own IModuleHealthManager registration obtains its value from the
        // host's services, which lands on this entry.
        services.AddSingleton<IModuleHealthManager>((_ =>
            (_server?.CreateScope().ServiceProvider.GetRequiredService<IModuleHealthManager>()) ?? throw new ApplicationException("Module not initialized. Call Use UseLegacyServerModule")));

        return services;
    }

    /// <summary>
    /// Builds the module from the host's services, creates the legacy server (configureServer sees
    /// it before anything uses it) and starts it once the host has started; it stops with the host.
    /// Services the host does not register fall back to the locator's services (set up by the
    /// host's module initializer) and the legacy server's null services.
    /// </summary>
    public static IApplicationBuilder UseLegacyServerModule(this IApplicationBuilder app, Action<IServer>? configureServer = null)
    {
        var services = app.ApplicationServices;
        // Logger and host lifetime are checked before Initialize, so a missing registration fails
        // here and no module state is created.
        var logger = services.GetService<ILogger>()
            ?? throw new Exception($"{nameof(ILogger)} is not registered");
        var lifetime = services.GetService<IHostApplicationLifetime>()
            ?? throw new Exception($"{nameof(IHostApplicationLifetime)} is not registered");

        // Each dependency comes from the host when registered. Otherwise it comes from the static
        // ServiceLocator or a Null implementation. The event bus, tenant registry and execution
        // context accessor have no fallback and throw when missing. The health manager, service
        // discovery, host services and hub context are passed as factories and resolved later.
        Initialize(
            () => services.GetRequiredService<IModuleHealthManager>(),
            () => services.GetRequiredService<IServiceDiscovery>(),
            () => services,
            services.GetService<IRuntimePlatform>() ?? ServiceLocator.RuntimePlatform,
            services.GetService<ILicenseServer>() ?? ServiceLocator.LicenseServer,
            services.GetService<ILocalizationService>() ?? ServiceLocator.LocalizationService,
            services.GetService<ISqlServerInfoService>() ?? new NullSqlServerInfoService(),
            services.GetService<IReportService>() ?? new NullReportService(),
            services.GetService<IUpdateManagerServiceFactory>() ?? new NullUpdateManagerServiceFactory(),
            services.GetService<ISettingsProvider>()!,
            _configureOptions,
            configureServer,
            services.GetService<IEventsBus>() ?? throw new Exception($"{nameof(IEventsBus)} is not registered"),
            services.GetService<ITenantDbRegistry>() ?? throw new Exception($"{nameof(ITenantDbRegistry)} is not registered"),
            services.GetService<IExecutionContextAccessor>() ?? throw new Exception($"{nameof(IExecutionContextAccessor)} is not registered"),
            logger,
            () => services.GetRequiredService<IHubContext<ReportGeneratorHub>>());

        // Initialize has just assigned _server. Copying it into a local makes both lifetime
        // callbacks use this exact instance.
        var server = _server!;
        // The returned task is discarded so the ApplicationStarted callback does not wait for
        // start-up. The stopping token lets a host shutdown cancel a start that is still running.
        lifetime.ApplicationStarted.Register(() => _ = server.StartAsync(lifetime.ApplicationStopping));
        // Blocks on StopAsync so the stopping callback returns only after the server has stopped.
        lifetime.ApplicationStopping.Register(() => server.StopAsync().GetAwaiter().GetResult());

        return app;
    }

    public static IEndpointRouteBuilder MapLegacyServer(this IEndpointRouteBuilder builder)
    {
        // ReportGeneratorNotifier reaches clients of this route through the IHubContext for the
        // same hub type.
        builder.MapHub<ReportGeneratorHub>("/hubs/report-generator");

        return builder;
    }

    /// <summary>
    /// Initializes the legacy server module and its DI container.
    /// </summary>
    private static void Initialize(Func<IModuleHealthManager> moduleHealthManagerFactory,
        Func<IServiceDiscovery> serviceDiscoveryFactory,
        Func<IServiceProvider> hostServices,
        IRuntimePlatform runtimePlatform,
        ILicenseServer licenseServer,
        ILocalizationService localizationService,
        ISqlServerInfoService sqlServerInfoService,
        IReportService reportService,
        IUpdateManagerServiceFactory updateServiceFactory,
        ISettingsProvider settingsProvider,
        Action<ISettingsProvider>? configureServerSettings,
        Action<IServer>? configureServer,
        IEventsBus eventBus,
        ITenantDbRegistry tenantDbRegistry,
        IExecutionContextAccessor executionContextAccessor,
        ILogger logger, Func<IHubContext<ReportGeneratorHub>> reportGeneratorHubContextFactory)
    {
        // A fresh collection, separate from the host's. Nothing registered here is visible to the
        // host except through the bridges set up in AddLegacyServerModule.
        var services = new ServiceCollection();

        // Invoked once, up front. The resulting instance becomes the module's singleton, while
        // ServerServiceLocator later receives the factory itself.
        var serviceDiscovery = serviceDiscoveryFactory.Invoke();

        services.AddScoped<ILegacyServerModule, LegacyServerModule>();
        services.AddScoped<ILegacyTransactionService, LegacyTransactionService>();
        services.AddScoped<ILegacyAccountService, LegacyAccountService>();
        services.AddScoped<ILegacyVatService, LegacyVatService>();
        services.AddScoped<ILegacyTenantService, LegacyTenantService>();
        services.AddScoped<ILegacyMasterDataService, LegacyMasterDataService>();
        services.AddScoped<ILegacyBudgetService, LegacyBudgetService>();
        services.AddScoped<ILegacyCoaService, LegacyCoaService>();
        services.AddScoped<ILegacyCostCenterService, LegacyCostCenterService>();
        services.AddScoped<ILegacyPostingSource, LegacyPostingSourceService>();
        services.AddScoped<ILegacyPartyService, LegacyPartyService>();
        services.AddScoped<Obbenix.Fa.BuildingBlocks.Application.Authorization.ITenantAccessAuthorizer, Infrastructure.LegacyUserAccessService>();

        // Host-supplied instances are shared into the module as fixed singletons.
        services.AddSingleton<ILogger>(logger);
        services.AddSingleton<ITenantDbRegistry>(tenantDbRegistry);
        services.AddSingleton<IEventsBus>(eventBus);
        services.AddSingleton<ITenantProvisioningFailures, TenantProvisioningFailures>();
        services.AddSingleton<IServiceDiscovery>(serviceDiscovery);
        // Registered as scoped, yet every scope receives the same captured accessor instance.
        services.AddScoped<IExecutionContextAccessor>(_ =>
            executionContextAccessor);

        services.AddTenantIdentityAccessor();

        services.AddSingleton<IOutboxProcessor, OutboxProcessor>();
        services.AddScoped<ISqlConnectionFactory, Infrastructure.SqlConnectionFactory>();

        // The factory is deferred until the module container first asks for IModuleHealthManager.
        services.AddSingleton<IModuleHealthManager>(_ =>
            moduleHealthManagerFactory());

        // Makes selected host services resolvable inside the module container through
        // HostServicesScope.
        AddHostServiceBridges(services, hostServices);

        // Only the first initialization sets the locators. If they are already initialized, the
        // host-supplied platform, license, localization, SQL info, report, update and settings
        // services passed here are ignored.
        if (!ServiceLocator.Initialized)
            ServiceLocator.Initialize(runtimePlatform, licenseServer, localizationService, true);

        if (!ServerServiceLocator.Initialized)
            ServerServiceLocator.Initialize(sqlServerInfoService, reportService,
                updateServiceFactory, settingsProvider, null);

        // Unlike the Initialize calls above, these With calls run every time and replace any
        // earlier factories.
        ServerServiceLocator.WithLogger(() => logger);

        // The lambda reads RootServiceProvider only when invoked, so it works even though the
        // container is built further down.
        ServerServiceLocator.WithLegacyModuleServiceScopeFactory(() =>
            RootServiceProvider.GetRequiredService<IServiceScopeFactory>());

        ServerServiceLocator.WithServiceDiscoveryFactory(serviceDiscoveryFactory);

        ServerServiceLocator.WithReportNotificationServiceFactory(() =>
            RootServiceProvider.GetRequiredService<IReportNotificationService>()   
        );

        // The hub context factory is invoked once per module scope that resolves INotifier.
        services.AddScoped<INotifier>(sp => {
            return new ReportGeneratorNotifier(reportGeneratorHubContextFactory.Invoke());
        });

        // Transient, and reached through the ServerServiceLocator factory above, which resolves it
        // from the root provider.
        services.AddTransient<JalraRex.Services.Reporting.IReportNotificationService, ReportNotificationService>();
        services.AddDomainEvents(typeof(PostingsChangedDomainEvent).Assembly);

        // Reads the settings provider held by ServerServiceLocator. That is the
        // already-initialized one when the locator was set up earlier, not necessarily the
        // settingsProvider argument.
        if (configureServerSettings != null)
            configureServerSettings(JalraRex.ServerServiceLocator.SettingsProvider);

        _server = new TzServer(false);
        // configureServer receives the server before it is registered and before the host lifetime
        // can start it.
        configureServer?.Invoke(_server);
        services.AddSingleton<IServer>(_server);

        // NetClientFactory registered as scoped per connection.
        services.AddScoped<INetClientFactory, NetClientFactory>();

        // Each scope's TzNetClient is whatever client the scoped factory reports as current.
        services.AddScoped<TzNetClient>(sp =>
            sp.GetRequiredService<INetClientFactory>().GetCurrentNetClient());

        services.AddMediatR(c =>
        {
            c.RegisterServicesFromAssembly(typeof(LegacyServerStartup).Assembly);
            // MediatR runs behaviors in registration order, outermost first. UnhandledException
            // wraps Validation, which wraps Performance, which wraps UnitOfWork, which runs
            // nearest the handler.
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(UnhandledExceptionBehaviour<,>), ServiceLifetime.Transient);
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(ValidationBehaviour<,>), ServiceLifetime.Transient);
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(PerformanceBehaviour<,>), ServiceLifetime.Transient);
            c.AddBehavior(typeof(IPipelineBehavior<,>), typeof(UnitOfWorkBehaviour<,>), ServiceLifetime.Transient);
        });

        services.AddIntegrationEvents(typeof(LegacyServerStartup).Assembly);

        // Built only after every registration above. Anything added to services after this line is
        // not seen by the container.
        _rootServiceProvider = services.BuildServiceProvider();

        // Must follow the container build, because each handler is resolved from
        // RootServiceProvider at subscription time.
        SubscribeToEvents(eventBus);

        ServerServiceLocator.WithSendOutboxAction(() =>
            RootServiceProvider.GetRequiredService<IOutboxProcessor>().Process(CancellationToken.None));

        ServerServiceLocator.WithEventsBusFactory(() => eventBus);
    }

    internal static void AddHostServiceBridges(IServiceCollection services,
        Func<IServiceProvider> hostServices)
    {
        // The host provider is passed as a factory, so the host services are read only when a
        // bridged service is resolved.
        services.AddModuleScope<HostServicesScope>(hostServices);

        // These six contracts live in the host. The module resolves them through this scope
        // instead of registering its own implementations.
        services.BridgeScoped<HostServicesScope, IVatControlReportProvider>();
        services.BridgeScoped<HostServicesScope, IReportingProvider>();
        services.BridgeScoped<HostServicesScope, IVatReportService>();
        services.BridgeScoped<HostServicesScope, ILegacyReportingService>();
        services.BridgeScoped<HostServicesScope, IImporter>();
        services.BridgeScoped<HostServicesScope, IExporter>();
    }

    private static void SubscribeToEvents(IEventsBus eventBus)
    {
        // All three subscriptions use the subscriber name "legacy-server" and one handler instance
        // resolved once from the root container.
        eventBus.Subscribe<LegacyVatReportMigratedIntegrationEvent>(
            "legacy-server",
            RootServiceProvider.GetRequiredService<IIntegrationEventHandler<LegacyVatReportMigratedIntegrationEvent>>());

        eventBus.Subscribe<LegacyReportsMigratedIntegrationEvent>(
            "legacy-server",
            RootServiceProvider.GetRequiredService<IIntegrationEventHandler<LegacyReportsMigratedIntegrationEvent>>());

        eventBus.Subscribe<LegacyTenantReportsDataMigratedIntegrationEvent>(
            "legacy-server",
            RootServiceProvider.GetRequiredService<IIntegrationEventHandler<LegacyTenantReportsDataMigratedIntegrationEvent>>());
    }
}
