/*
 * Holds process-wide static services that server code reaches without injection. Initialize, or
 * InitNullServices with null implementations, must succeed once before ReportService,
 * CreateSqlManager or CreateUpdateService are used, and calling it a second time throws. The
 * With... methods store optional factories and actions on their own and can be called before or
 * after Initialize. A consumer whose factory is unset throws a message naming the method to call,
 * except SendOutbox and SendMasterOutbox, which then do nothing, and
 * CreateReportNotificationService, which falls back to a null service.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using ObbenixLib;
using JalraRex.Configurations;
using JalraRex.Services;
using JalraRex.Services.Reporting;
using JalraRex.Services.Sepa;
using IxtaVik;
using IxtaVik.Telemetry;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;

namespace JalraRex;

public static class ServerServiceLocator
{
    /// <summary>
    /// Falls back to NullLogger so logging works before Initialize or WithLogger; TelemetryClient
    /// reads through this property on each use, so it follows later logger changes.
    /// </summary>
    public static ILogger Logger => _logger ?? NullLogger.Instance;

    /// <summary>
    /// Throws rather than returning null when Initialize has not run.
    /// </summary>
    public static IReportService ReportService => _reportService ?? throw new ServicesNotInitilizedException();

    public static ISettingsProvider SettingsProvider { get; private set; }

    /// <summary>Notes the reports built into the current logger.</summary>
    public static ITelemetryClient TelemetryClient { get; } = new LoggerTelemetryClient(() => Logger);

    /// <summary>
    /// Invokes the stored factory on every read, so each access gets whatever the factory returns
    /// at that moment; throws naming the field when WithServiceDiscoveryFactory was never called.
    /// </summary>
    private static IServiceDiscovery ServiceDiscovery => _serviceDiscoveryFactory?.Invoke()
                                                         ?? throw new ServicesNotInitilizedException(nameof(_serviceDiscoveryFactory));

    /// <summary>
    /// Set only as the last step of Initialize; if localization or settings loading throws, it
    /// stays false and Initialize may be called again.
    /// </summary>
    public static bool Initialized { get; private set; }

    private static ISqlServerInfoService _sqlServerInfoService;

    
    private static IUpdateManagerServiceFactory _updateServiceFactory;

    private static Func<IServiceDiscovery> _serviceDiscoveryFactory;

    private static IReportService _reportService;

    private static ILogger _logger;

    private static Func<IReportNotificationService> _reportNotificationServiceFactory;

    /// <summary>
    /// Public, so it can be assigned directly as well as through WithSendOutboxAction; SendOutbox
    /// reads it at call time.
    /// </summary>
    public static System.Action _sendOutbox;

    public static System.Action _sendMasterOutbox;

    private static Func<IEventsBus> _eventsBusFactory;

    /// <summary>
    /// Built when the type is initialized from a configured path, independent of Initialize.
    /// </summary>
    public static ISepaCountryInfoHelper SepaCountryInfoHelper { get; } =
        new SepaCountryInfoHelper(TzTypesSettings.NonSepaCountriesJsonPath);

    private static Func<IServiceScopeFactory> _serviceScopeFactory;

    public static void InitNullServices(ISettingsProvider settingsProvider = null)
    {
        Initialize(
            new NullSqlServerInfoService(),
            new NullReportService(),
            new NullUpdateManagerServiceFactory(),
            settingsProvider);
    }

    public static void Initialize(
        ISqlServerInfoService sqlServerInfoService,
        IReportService reportService,
        IUpdateManagerServiceFactory updateServiceFactory,
        ISettingsProvider settingsProvider = null,
        ILogger logger = null)
    {
        if(Initialized)
        {
            throw new ObbenixException("ServerServiceLocator. Services already initialized", TzCommandError.ALREADY_INITIALIZED);
        }
           
        // Runs before any field is assigned, so a failure here leaves every service unset.
        TzLocalization.Load(TzTypesSettings.Language);

        _logger = logger ?? NullLogger.Instance;
        _sqlServerInfoService = sqlServerInfoService;
        _updateServiceFactory = updateServiceFactory;
        _reportService = reportService;
        // Settings are loaded here, so SettingsProvider is already populated when Initialized
        // becomes true.
        SettingsProvider = settingsProvider ?? new XmlSettingsProvider();
        SettingsProvider.LoadSettings();

        Initialized = true;
    }

    public static void WithServiceDiscoveryFactory(Func<IServiceDiscovery> serviceDiscoveryFactory)
    {
        _serviceDiscoveryFactory = serviceDiscoveryFactory;
    }

    public static void WithLogger(Func<ILogger> loggerFactory)
    {
        // Unlike the other With methods, this invokes the factory once, immediately; a later
        // Initialize call overwrites the logger, with NullLogger when none is passed.
        _logger = loggerFactory.Invoke();
    }

    public static void WithLegacyModuleServiceScopeFactory(Func<IServiceScopeFactory> serviceScopeFactory)
    {
        _serviceScopeFactory = serviceScopeFactory;
    }

    public static void WithReportNotificationServiceFactory(Func<IReportNotificationService> reportNotificationServiceFactory)
    {
        _reportNotificationServiceFactory = reportNotificationServiceFactory;
    }


    public static void WithSendOutboxAction(System.Action sendOutbox)
    {
        _sendOutbox = sendOutbox;
    }

    public static void WithSendMasterOutboxAction(System.Action sendMasterOutbox)
    {
        _sendMasterOutbox = sendMasterOutbox;
    }

    public static void WithEventsBusFactory(Func<IEventsBus> eventsBusFactory)
    {
        _eventsBusFactory = eventsBusFactory; 
    }

    /// <summary>
    /// Checks only the SQL server info service, not Initialized, and returns a new manager on every
    /// call.
    /// </summary>
    public static TzSQLManager CreateSqlManager()
    {
        if(_sqlServerInfoService == null)
        {
            throw new Exception("ServerServiceLocator is not initialized call Init method");
        }

        return new TzSQLManager(_sqlServerInfoService);
    }

    public static IServiceScope CreateLegacyModuleScope()
    {
        if(_serviceScopeFactory == null)
        {
            throw new Exception("Service scope factory not initialized. Call WithLegacyModuleServiceScopeFactory method");
        }

        // Invokes the factory and opens a new scope on each call; the caller owns the returned
        // scope and disposes it.
        return _serviceScopeFactory().CreateScope();
    }
    
    public static IUpdateManagerService CreateUpdateService(bool downloadBothVersions)
    {
        if(_updateServiceFactory == null)
        {
            throw new Exception("ServerServiceLocator is not initialized call Init method");
        }

        return _updateServiceFactory.Create(downloadBothVersions);
    }

    public static IReportNotificationService CreateReportNotificationService()
    {
        // Unlike CreateSqlManager, this requires Initialized even though the factory is optional.
        if(!Initialized)
        {
            throw new Exception("ServerServiceLocator is not initialized call Init method");
        }

        if(_reportNotificationServiceFactory == null)
        {
            return new NullReportNotificationService();
        }

        return _reportNotificationServiceFactory();
    }

    public static void SendOutbox()
    {
        _sendOutbox?.Invoke();
    }
    public static void SendMasterOutbox()
    {
        _sendMasterOutbox?.Invoke();
    }

    public static async Task PublishIntegrationEventAsync<T>(T @event, CancellationToken cancellationToken = default) where T : IntegrationEvent
    {
        if(_eventsBusFactory is null)
        {
            throw new Exception("EventsBus factory not initialized. Call WithEventsBusFactory method");
        }

        // Resolves a bus from the factory on each publish and awaits its Publish.
        await _eventsBusFactory().Publish(@event, cancellationToken);
    }
}
