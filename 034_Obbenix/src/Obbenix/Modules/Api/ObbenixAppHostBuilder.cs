/*
 * Builds and wires the web host that runs the Obbenix API modules next to the legacy server and
 * its TCP proxy. Callers chain the With, Without and Use methods, which only store overrides and
 * flags in fields, and then call Build. Build loads configuration, runs ConfigureServices to
 * register services, pick ports and load the SSL certificate, binds Kestrel to the REST port,
 * builds the app and runs ConfigureApplication to set up middleware, modules and endpoints. The
 * fields carry state between these phases: the ports and the certificate chosen while services are
 * registered are read later by Kestrel and the proxy settings. The legacy server captured in
 * ConfigureApplication is what LegacyServer, the lazy service factories and the service discovery
 * delegate depend on.
 */
using System.Security.Cryptography.X509Certificates;
using FluentValidation.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Swashbuckle.AspNetCore.Swagger;
using Obbenix.Fa.Admin.Application;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.EventBus.InMemory;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.LegacyServer.Module;
using Obbenix.Fa.LegacyServer.Module.Infrastructure.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;
using Obbenix.Fa.Proxy.Module;
using Obbenix.Fa.Reporting.Migration;
using Obbenix.Fa.Tenants.Application;
using Obbenix.Fa.Vats.Application;
using Obbenix.Fa.Vats.Migrations;
using Obbenix.Modules.Api.Configurations;
using Obbenix.Modules.Api.Exceptions;
using Obbenix.Modules.Api.Filters;
using Obbenix.Modules.Api.Services.Legacy;
using Obbenix.Modules.Api.StartupExtensions;
using Obbenix.Reporting.Application;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Infrastructure.Services;
using Obbenix.UserAccess.Application;
using Obbenix.UserAccess.Application.Common.Interfaces;
using ObbenixLib;
using JalraRex;
using JalraRex.Configurations;
using JalraRex.LegacyServices;
using JalraRex.MasterDB;
using JalraRex.Services;
using JalraRex.Utils.Helpers;
using IxtaVik;
using IObbenixService = Obbenix.Fa.Proxy.Module.IObbenixService;

namespace Obbenix.Modules.Api;

public class ObbenixAppHostBuilder
{
    /// <summary>
    /// Without a builder, Build creates a default WebApplicationBuilder, and WithRestPort then has
    /// no configuration to write into.
    /// </summary>
    public static ObbenixAppHostBuilder Create(WebApplicationBuilder? builder = null)
    {
        return new ObbenixAppHostBuilder(builder);
    }

    public ObbenixAppHostBuilder(WebApplicationBuilder? builder)
    {
        _builder = builder;
    }

    /// <summary>
    /// Throws ConfigurationException until the UseLegacyServerModule callback in
    /// ConfigureApplication has stored the server. The proxy settings, the service discovery
    /// delegate and every default factory read it, so they work only after that point.
    /// </summary>
    public IServer LegacyServer
    {
        get
        {
            return _server ?? throw new ConfigurationException("Server not initialized");
        }
    }

    /// <summary>
    /// Caller hook that runs on the legacy server inside the UseLegacyServerModule callback. It
    /// runs after ServerPort is set and before the internal ports are written to the server
    /// settings.
    /// </summary>
    private Action<IServer>?                                       _configureServer;
    private bool                                                   _enableModuleTestSupport;
    private IAuthenticationService?                                _authenticationService;
    private ICurrentUserAccountService?                            _currentUserPermissionService;
    private ITenantDbRegistry?                                     _tenantDbRegistry;
    private ILogger?                                               _logger;
    private ILegacyReportManager?                                  _legacyReportManager;
    private ILegacyVatReportSource?                                _legacyVatReportSource;
    private IReportGroupVisibilityProvider?                        _reportGroupVisibilityProvider;
    private ISqlServerInfoService?                                 _sqlServerInfoService;
    private JalraRex.Services.Reporting.IReportService?           _reportService;
    private IUpdateManagerServiceFactory?                          _updateManagerFactory;
    private IRuntimePlatform?                                      _runtimePlatform;
    private ILicenseServer?                                        _licenseServer;
    private ILicenseService?                                       _licenseService;
    private ILocalizationService?                                  _localizationService;
    private IServer?                                               _server;
    private WebApplicationBuilder?                                 _builder;
    /// <summary>
    /// Both default to true, and the matching Without methods only switch them off. For REST
    /// protection, the ProtectRestApi configuration key read in Build overrides the field in either
    /// direction.
    /// </summary>
    private bool                                                   _updateReports = true;
    private bool                                                   _protectRestApi = true;
    private bool                                                   _useLegacyServerConfiguration;
    private ISettingsProvider?                                     _settingsProvider;
    /// <summary>
    /// _serverPort and _restPort are chosen in ConfigureServices. _proxyPort is set by
    /// ApplyConfiguration and, in legacy configuration mode, refreshed on every server restart.
    /// </summary>
    private ushort                                                 _serverPort;
    private ushort                                                 _restPort;
    private ushort                                                 _proxyPort;
    private X509Certificate2?                                      _sslCertificate;
    private readonly Random                                        _random = new Random();
    /// <summary>
    /// Created in ConfigureServices even when cloud mode registers the orchestrated discovery, and
    /// given its legacy REST delegate in ConfigureApplication.
    /// </summary>
    private LocalServiceDiscovery?                                 _localsServiceDiscovery;
    /// <summary>
    /// Null leaves the choice to the environment alone.
    /// </summary>
    private bool?                                                  _useDeveloperExceptionPage;
    private string?                                                _customAppSettingsFileName;
    private bool                                                   _isRestartSubscribed;
    /// <summary>
    /// Cache filled on first use by GetUserAccountService, so both user access factories share one
    /// instance.
    /// </summary>
    private UserAccountService?                                    _legacyUserAccountService;
    /// <summary>
    /// 104857600 is 100 × 1024 × 1024 bytes, the Kestrel limit for a single request body.
    /// </summary>
    private const  long                                            MaxRequestBodySizeBytes = 104857600;

    public IHost Build()
    {
        // A null logger lets Build run without WithLogger while every later logging call stays
        // valid.
        _logger ??= NullLogger.Instance;
        _logger.LogInformation("Build host");

        var builder = _builder ?? WebApplication.CreateBuilder();

        // UseStaticWebAssets finds its manifest by the environment's application name, so the name
        // is set to this assembly's name first, whatever the entry assembly is.
        builder.Environment.ApplicationName = typeof(ObbenixAppHostBuilder).Assembly.GetName().Name!;
        builder.WebHost.UseStaticWebAssets();

        if (!string.IsNullOrWhiteSpace(_customAppSettingsFileName))
        {
            // Added after the sources the builder already has, so its keys override theirs. As a
            // non-optional JSON source, a missing file makes configuration loading throw.
            builder.Configuration.AddJsonFile(_customAppSettingsFileName);
        }

        // Add service defaults & Aspire client integrations.
        builder.AddServiceDefaults();

        // Sensible default for full Obbenix: keep REST protected unless integration tests / automation need plain HTTP.
        _protectRestApi =
            builder.Configuration.GetValue("ProtectRestApi", _protectRestApi);

        // Must run before the Kestrel callback below is invoked, because that callback reads
        // _restPort, _protectRestApi and _sslCertificate, all of which are set here.
        ConfigureServices(builder.Services, builder.Configuration);

        builder.WebHost.ConfigureKestrel((context, serverOptions) =>
        {
            // Set request limits for the Kestrel server
            // Maximum request body size in bytes
            serverOptions.Limits.MaxRequestBodySize = MaxRequestBodySizeBytes;
            // Maximum client keep-alive timeout
            serverOptions.Limits.KeepAliveTimeout = TimeSpan.FromMinutes(5);
            // Maximum waiting time for receiving the request headers
            serverOptions.Limits.RequestHeadersTimeout = TimeSpan.FromSeconds(30);
            
            serverOptions.ConfigureHttpsDefaults(options =>
            {
                options.AllowAnyClientCertificate();
                options.CheckCertificateRevocation = false;
            });

            // Only the REST port is bound, and only on localhost, with HTTP/1.1. With protection
            // on, it serves HTTPS using the certificate from ConfigureServices; otherwise it
            // serves plain HTTP.
            serverOptions.ListenLocalhost(_restPort, listenOptions =>
            {
                _logger.LogInformation("ConfigureKestrel: rest listen on port {0}, service {1}", _restPort, _protectRestApi ? $"https, certificate {_sslCertificate?.Thumbprint ?? "NULL"}" : "http");
                listenOptions.Protocols = HttpProtocols.Http1;
                if (_protectRestApi)
                {
                    listenOptions.UseHttps(new HttpsConnectionAdapterOptions()
                                           {
                                               ServerCertificate = _sslCertificate,
                                               CheckCertificateRevocation = false
                                           });
                }
            });
        });

        var app = builder.Build();

        ConfigureApplication(app);

        return app;
    }

    private ushort GetRandomPort()
    {
        // Next(64511) returns 0 to 64510, so the candidate lies between 1024 and 65534. For
        // example, 0 gives 1024 and 64510 gives 65534.
        return (ushort)(_random.Next(64511) + 1024);
    }

    private void ConfigureServices(IServiceCollection services, IConfiguration configuration)
    {
        _logger  ??= NullLogger.Instance;
        _logger.LogInformation("ConfigureServices");

        // Each override given through a With method is registered here as a singleton instance.
        // When an override is absent, nothing is registered, except for the license service, which
        // falls back to LicenseService.
        if (_sqlServerInfoService != null)
        {
            services.AddSingleton(_sqlServerInfoService);
        }

        if (_reportService != null)
        {
            services.AddSingleton(_reportService);
        }

        if (_updateManagerFactory != null)
        {
            services.AddSingleton(_updateManagerFactory);
        }
        if (_runtimePlatform != null)
        {
            services.AddSingleton(_runtimePlatform);
        }

        if (_licenseServer != null)
        {
            services.AddSingleton(_licenseServer);
        }
        if (_licenseService != null)
        {
            services.AddSingleton(_licenseService);
        }
        else
        {
            services.AddSingleton<ILicenseService, LicenseService>();
        }

        if (_localizationService != null)
        {
            services.AddSingleton(_localizationService);
        }
        
        if (_settingsProvider != null)
        {
            services.AddSingleton(_settingsProvider);
        }

        // Load ObbenixFaApiConfiguration from the merged configuration property binder
        var obbenixFaApiConfig = configuration.GetSection(nameof(ObbenixFaApiConfiguration)).Get<ObbenixFaApiConfiguration>();
        // A missing ObbenixFaApiConfiguration section is only tolerated when the legacy server
        // settings supply the configuration; otherwise startup fails here.
        if (!_useLegacyServerConfiguration)
        {
            ArgumentNullException.ThrowIfNull(obbenixFaApiConfig, @"ObbenixFaApiConfiguration is not available. Please configure appsettings or environment variables");
        }

        // The internal server port always starts from a random candidate. The REST port uses
        // ObbenixFaApiConfiguration.RestPort as its candidate when the section provides one, and a
        // random candidate otherwise.
        _serverPort = TzUtils.GetAvailablePort(GetRandomPort());
        _restPort   = TzUtils.GetAvailablePort((ushort)(obbenixFaApiConfig?.RestPort ?? GetRandomPort()), _serverPort);

        _logger.LogInformation("ConfigureServices: Server port {0}, Rest port {1}", _serverPort, _restPort);

        // keep them as env variables to use in the tcp proxy
        configuration["NORTENIX_PORT"]  = _restPort.ToString();
        // bool.ToString writes True or False.
        configuration["NORTENIX_HTTPS"]  = _protectRestApi.ToString();

        // AddLegacyServerModule gets ApplyConfiguration as its settings callback. AddUserAccess
        // gets the two factory methods, which, unless overrides were supplied, read LegacyServer
        // and so need the server captured in ConfigureApplication.
        services
            .AddAdminModule()
            .AddReporting()
            .AddVatModule()
            .AddTenantsModule()
            .AddLegacyServerModule(settings => ApplyConfiguration(configuration, settings))
            .AddUserAccess(AuthenticationFactory, CurrentUserPermissionServiceFactory, _logger)
            .AddProxyModule()
            .AddTrafficRecording(configuration)
            ;
        
        // Set only by WithModuleTestSupport; it adds the VAT and reporting test services on top of
        // the normal modules.
        if (_enableModuleTestSupport)
        {
            services.AddVatModuleTestSupport();
            services.AddReportingTestSupport();
        }

        services.AddHttpContextAccessor();
        services.AddTenantWorkQueue();
        services.AddSingleton<IExecutionContextAccessor, ExecutionContextAccessor>();
        services.AddSingleton<IEventsBus, InMemoryEventBusClient>();
        // Registered through factory delegates, these singletons are created when first resolved
        // rather than now. This matters for the legacy report factories, which need LegacyServer.
        // A caller-supplied tenant registry takes precedence over the default built from the work
        // queue and the application lifetime.
        services.AddSingleton<ITenantDbRegistry>(sp =>
                                                 {
                                                     return _tenantDbRegistry ?? new ObbenixTenantDbRegistry(_logger, sp.GetRequiredService<ITenantWorkQueue>(), sp.GetRequiredService<IHostApplicationLifetime>());
                                                 });
        // Registered as the non-generic ILogger instance, the same one used for this builder's own
        // logging.
        services.AddSingleton(_logger);
        services.AddSingleton<ILegacyVatReportSource>(_ =>
                                                      {
                                                          return LegacyVatReportSourceFactory();
                                                      });
        services.AddSingleton<ILegacyReportManager>(_ =>
                                                    {
                                                        return LegacyReportManagerFactory();
                                                    });
        services.AddSingleton<IReportGroupVisibilityProvider>(_ =>
                                                              {
                                                                  return ReportGroupVisibilityProviderFactory();
                                                              });

        // Legacy import/export services
        services.AddTransient<IImporter, Importer>();
        services.AddTransient<IExporter, Exporter>();
        
        // SignalR
        services.AddSignalR();

        services.AddControllers(options =>
                                {
                                    // Registered globally, so exceptions from every controller
                                    // added below pass through this filter.
                                    options.Filters.Add<ApiExceptionFilterAttribute>();
                                })
                .AddReportingControllers()
                .AddUserAccessControllers()
                .AddVatControllers()
                .AddTenantsControllers()
                .AddLegacyServerControllers()
                .ConfigureApplicationPartManager(apm =>
                                                 {
                                                     // The matching parts are copied with ToList before
                                                     // removal, because removing from the collection
                                                     // while enumerating it would throw. The ordinal
                                                     // prefix match is case-sensitive, and removal keeps
                                                     // those controllers from being exposed.
                                                     foreach (var part in apm.ApplicationParts.Where(p => p.Name.StartsWith("Obbenix.Fa.Cockpits", StringComparison.Ordinal)).ToList())
                                                     {
                                                         apm.ApplicationParts.Remove(part);
                                                     }
                                                 });

        services.AddCors(options =>
                         {
                             // The named policy is applied by UseCors at the end of
                             // ConfigureApplication.
                             options.AddPolicy("AllowAll",
                                               builder =>
                                               {
                                                   builder
                                                       .AllowAnyOrigin()
                                                       .AllowAnyMethod()
                                                       .AllowAnyHeader();
                                               });
                         });

        // Configure service discovery for local development
        _localsServiceDiscovery = new LocalServiceDiscovery();

        // Load the server SSL certificate, create a new if doesn't exists or has expired
        if (_protectRestApi && _sslCertificate == null)
        {
            // The certificate is only needed for the HTTPS REST endpoint. With protection off, it
            // stays null.
            _sslCertificate = CertificateHelper.GetOrCreateCertificate(true, _logger);
        }

        // Check if we're running in a cloud environment
        if (IsRunningInCloud())
        {
            // Use orchestrated service discovery (Aspire/Docker/Kubernetes)
            services.AddSingleton<IServiceDiscovery, OrchestratedServiceDiscovery>();
        }
        else
        {
            // Use local service discovery
            services.AddSingleton<IServiceDiscovery>(sp => _localsServiceDiscovery);
        }

        services.AddFluentValidationClientsideAdapters();
        services.Configure<ApiBehaviorOptions>(options =>
                                               {
                                                   // Turns off ASP.NET Core's automatic 400 response
                                                   // for invalid model state, so invalid requests reach
                                                   // the actions and filters.
                                                   options.SuppressModelStateInvalidFilter = true;
                                               });
        services.AddSwagger();
    }

    private void ApplyConfiguration(IConfiguration configuration, ISettingsProvider settings)
    {
        // In legacy mode the proxy port comes from the legacy settings' ServerPort. Otherwise it
        // comes from ASPNETCORE_URLS, and the configuration is pushed into the legacy settings.
        if (_useLegacyServerConfiguration)
        {
            _proxyPort = settings.Settings.Current.ServerPort;
        }
        else
        {
            // Otherwise, use the standard configuration:
            var urls       = configuration.GetSection("ASPNETCORE_URLS").Value;
            var portNumber = GetListenPort(urls);
            _proxyPort = (ushort)portNumber;
            
            configuration.ApplyLegacyServerConfiguration(settings.Settings);
        }
    }

    private int GetListenPort(string? urls)
    {
        if (string.IsNullOrWhiteSpace(urls))
        {
            throw new ConfigurationException("Urls are not configured");
        }

        var urlList = urls.Split(";");
        var httpUrl = urlList.FirstOrDefault(x => x.StartsWith("http:"));
        if (httpUrl != null)
        {
            return int.Parse(httpUrl.Split(":").Last());
        }

        return int.Parse(urlList.First().Split(":").Last());
    }

    private void ConfigureApplication(WebApplication app)
    {
        _logger ??= NullLogger.Instance;
        _logger.LogInformation("ConfigureApplication");
        
        // In development the page is always used; elsewhere it is used only when enabled through
        // UseDeveloperExceptionPage.
        if (app.Environment.IsDevelopment() || _useDeveloperExceptionPage.HasTrue())
        {
            app.UseDeveloperExceptionPage();
        }

        // Middleware runs in registration order, so LogMiddleware sees every request before
        // traffic recording, localization and Swagger.
        app.UseMiddleware<LogMiddleware>();

        app.UseTrafficRecording();
        app.UseRequestLocalization();

        app.UseSwagger();
        app.UseSwaggerUI(options =>
                         {
                             options.SwaggerEndpoint("/swagger/v1/swagger.json", "Obbenix FA API");
                             options.RoutePrefix = "swagger";
                         });

        app.UseRouting();

        app.UseUserAccess();
        // UseAntiforgery comes after UseRouting, as ASP.NET Core requires, so it can read the
        // matched endpoint's metadata.
        app.UseAntiforgery();

        app.MapControllerRoute(
                               name: "default",
                               pattern: "{controller}/{action=Index}/{id?}");

        app.UseLegacyServerModule(server =>
                                  {
                                      // Storing the server here is what makes LegacyServer usable.
                                      // The internal ports are written after the caller's hook, so
                                      // they win over anything the hook sets in Settings.Current.
                                      _server = server;
                                      _server.ServerPort = _serverPort;
                                      _configureServer?.Invoke(server);

                                      server.Settings.Current.ServerInternalPort     = _serverPort;
                                      server.Settings.Current.ServerRestInternalPort = _restPort;
                                  });

        app.UseProxyModule(settings =>
            {
                // Reads LegacyServer, so it throws ConfigurationException if the server callback
                // above has not yet stored _server.
                settings.ProxyListenAddress = LegacyServer.GetServerAddress().ToString();
                settings.ProxyListenPort    = _proxyPort;
                settings.ServerPort         = _serverPort;
                settings.RestApiPort        = _restPort;
                settings.CertThumbprint     = LegacyServer.Settings.Current.CertThumbprint;
                settings.IsRestHttps        = _protectRestApi;
                settings.LegacyRestApiAddress = LegacyServer.Settings.Current.RestAddress;
                settings.LegacyRestApiPort    = LegacyServer.Settings.Current.RestApiPort;
                settings.CheckCertRevocation = LegacyServer.Settings.Current.CheckCertRevocation;
                settings.AllowCertificateLogin = LegacyServer.Settings.Current.AllowCertificateLogin;
                settings.CertificateLoginField = LegacyServer.Settings.Current.CertificateLoginField;
                settings.CertificateLoginRegex = LegacyServer.Settings.Current.CertificateLoginRegex;
                settings.ReceiveDataInitTimeout = LegacyServer.Settings.ReceiveDataInitTimeout;
                // A fresh GUID is generated each time this callback runs and written to both the
                // legacy settings and the proxy settings, so both sides hold the same key.
                settings.ApiSecretKey = LegacyServer.Settings.Current.ApiSecretKey = Guid.NewGuid().ToString();
                // The flag keeps the restart handler from being subscribed again when this
                // callback runs more than once.
                if (!_isRestartSubscribed)
                {
                    ArgumentNullException.ThrowIfNull(_server, nameof(_server));

                    _server.RestartStarted += () =>
                                              {
                                                  // In legacy mode the proxy port is reloaded from the
                                                  // legacy settings before OnRestartNeeded is raised.
                                                  // In standard mode it keeps the value taken from
                                                  // ASPNETCORE_URLS.
                                                  if (_useLegacyServerConfiguration)
                                                  {
                                                      _proxyPort = LegacyServer.Settings.Current.ServerPort;
                                                  }
                                                  
                                                  settings.OnRestartNeeded?.Invoke();
                                              };

                    _isRestartSubscribed = true;
                }
            });
        app.UseAdminModule();
        app.UseVatModule();
        app.UseTenantsModule();
        // False only after WithoutReportUpdate.
        app.UseReporting(_updateReports);

        // The delegate reads the legacy settings each time it is called, so later setting changes
        // are seen. The flag is true when RestCertThumbprint is not blank.
        _localsServiceDiscovery.SetLegacyRestConfiguration(() =>
                                                           {
                                                               var setting = LegacyServer.Settings.Current;
                                                               return (
                                                                   setting.RestAddress,
                                                                   (int)setting.RestApiPort,
                                                                   !string.IsNullOrWhiteSpace(setting.RestCertThumbprint)
                                                               );
                                                           }
                                                          );

        app.MapLegacyServer()
           .MapVatEndpoints()
           .MapReporting()
           .MapAdminModule()
           .MapProxy()
           ;

        // The manifest named after this assembly is preferred; otherwise the first
        // *.staticwebassets.endpoints.json in the base directory is used. If none exists,
        // Path.GetFileName(null) returns null and only a warning is logged.
        var manifestName = $"{typeof(ObbenixAppHostBuilder).Assembly.GetName().Name!}.staticwebassets.endpoints.json";
        string? manifestPath = File.Exists(Path.Combine(AppContext.BaseDirectory, manifestName))
                                    ? manifestName
                                    : Path.GetFileName(Directory.EnumerateFiles(AppContext.BaseDirectory, "*.staticwebassets.endpoints.json").FirstOrDefault());
        if (manifestPath != null)
        {
            app.MapStaticAssets(manifestPath);
        }
        else
        {
            _logger?.LogWarning("No static web assets manifest found in {Path}", AppContext.BaseDirectory);
        }

        app.MapDefaultEndpoints();
        app.UseCors("AllowAll");
    }

    /// <summary>
    /// Each factory returns the caller's override when set. Otherwise it builds a default from the
    /// legacy server, so it requires LegacyServer to be initialized.
    /// </summary>
    private IAuthenticationService AuthenticationFactory()
    {
        return _authenticationService ?? new AuthenticationService(GetUserAccountService(), LegacyServer.Settings.Current);
    }

    private ICurrentUserAccountService CurrentUserPermissionServiceFactory()
    {
        return _currentUserPermissionService ?? new CurrentUserAccountService(GetUserAccountService());
    }

    private ILegacyReportManager LegacyReportManagerFactory()
    {
        return _legacyReportManager ?? new LegacyReportManager(LegacyServer);
    }

    private ILegacyVatReportSource LegacyVatReportSourceFactory()
    {
        return _legacyVatReportSource ?? new LegacyVatReportSource(LegacyServer);
    }

    private IReportGroupVisibilityProvider ReportGroupVisibilityProviderFactory()
    {
        return _reportGroupVisibilityProvider ?? new ReportGroupVisibilityProvider(LegacyServer);
    }

    private UserAccountService GetUserAccountService()
    {
        // Resolved once from a scope created on the legacy server and then reused by both user
        // access factories.
        return _legacyUserAccountService ??= LegacyServer.CreateScope().ServiceProvider.GetRequiredService<UserAccountService>();
    }

    private static bool IsRunningInCloud()
    {
        // Only the exact, case-sensitive value "true" selects cloud mode.
        return Environment.GetEnvironmentVariable("OBBENIX_CLOUD_HOSTING") == "true";
    }

    /// <summary>
    /// Disables HTTPS protection of the REST API.
    /// </summary>
    public ObbenixAppHostBuilder WithoutRestProtection()
    {
        // The ProtectRestApi configuration key read in Build can still turn protection back on.
        _protectRestApi = false;
        return this;
    }

    public ObbenixAppHostBuilder WithRestPort(int port)
    {
        // Writes the key that ConfigureServices binds as ObbenixFaApiConfiguration.RestPort. It
        // only has an effect when a builder was passed to the constructor.
        _builder?.Configuration["ObbenixFaApiConfiguration:RestPort"] = port.ToString();
        return this;
    }

    public ObbenixAppHostBuilder WithSqlServerInfoService(ISqlServerInfoService sqlServerInfoService)
    {
        // Like the other With methods, it only stores the value. ConfigureServices reads it during
        // Build, so it must be called before Build.
        _sqlServerInfoService = sqlServerInfoService;
        return this;
    }

    public ObbenixAppHostBuilder WithReportService(JalraRex.Services.Reporting.IReportService reportService)
    {
        _reportService = reportService;
        return this;
    }

    public ObbenixAppHostBuilder WithUpdateManagerServiceFactory(IUpdateManagerServiceFactory updateManagerFactory)
    {
        _updateManagerFactory = updateManagerFactory;
        return this;
    }

    public ObbenixAppHostBuilder WithRuntimePlatform(IRuntimePlatform runtimePlatform)
    {
        _runtimePlatform = runtimePlatform;
        return this;
    }

    public ObbenixAppHostBuilder WithLicenseServer(ILicenseServer licenseServer)
    {
        _licenseServer = licenseServer;
        return this;
    }

    public ObbenixAppHostBuilder WithLicenseService(ILicenseService licenseService)
    {
        _licenseService = licenseService;
        return this;
    }

    public ObbenixAppHostBuilder WithLocalizationService(ILocalizationService localizationService)
    {
        _localizationService = localizationService;
        return this;
    }

    public ObbenixAppHostBuilder WithLegacyReportManager(ILegacyReportManager legacyReportManager)
    {
        _legacyReportManager = legacyReportManager;
        return this;
    }

    public ObbenixAppHostBuilder WithLogger(ILogger logger)
    {
        _logger = logger;
        return this;
    }

    public ObbenixAppHostBuilder WithLegacyVatReportSource(ILegacyVatReportSource legacyVatReportSource)
    {
        _legacyVatReportSource = legacyVatReportSource;
        return this;
    }

    public ObbenixAppHostBuilder WithTenantDbRegistry(ITenantDbRegistry tenantDbRegistry)
    {
        _tenantDbRegistry = tenantDbRegistry;
        return this;
    }

    public ObbenixAppHostBuilder WithAuthenticationService(IAuthenticationService authenticationService)
    {
        _authenticationService = authenticationService;
        return this;
    }

    public ObbenixAppHostBuilder WithCurrentUserPermissionService(ICurrentUserAccountService currentUserPermissionService)
    {
        _currentUserPermissionService = currentUserPermissionService;
        return this;
    }

    public ObbenixAppHostBuilder WithSettingProvider(ISettingsProvider settingsProvider)
    {
        _settingsProvider = settingsProvider;
        return this;
    }

    public ObbenixAppHostBuilder WithoutReportUpdate()
    {
        _updateReports = false;
        return this;
    }

    /// <summary>
    /// Uses the proxy listen port from the legacy server settings instead of appsettings / environment
    /// variable configuration.
    /// </summary>
    public ObbenixAppHostBuilder UseLegacyServerConfiguration()
    {
        // Also lets ConfigureServices accept a missing ObbenixFaApiConfiguration section, and
        // makes the restart handler reload the proxy port.
        _useLegacyServerConfiguration = true;
        return this;
    }

    public ObbenixAppHostBuilder ConfigureServer(Action<IServer> configure)
    {
        // Only one hook is kept; a later call replaces the earlier one.
        _configureServer = configure;
        return this;
    }

    public ObbenixAppHostBuilder WithCustomConfigurationFile(string configurationFileName)
    {
        _customAppSettingsFileName = configurationFileName;
        return this;
    }
    
    public ObbenixAppHostBuilder UseDeveloperExceptionPage(bool use)
    {
        // In the development environment the page is used regardless of this value.
        _useDeveloperExceptionPage = use;
        return this;
    }
    
    /// <summary>
    /// Registers the test support services of the VAT and reporting modules.
    /// </summary>
    public ObbenixAppHostBuilder WithModuleTestSupport()
    {
        // Read in ConfigureServices, so it only takes effect when called before Build.
        _enableModuleTestSupport = true;
        return this;
    }
}
