using System.Collections.Concurrent;
using System.Security.Claims;
using System.Text.Encodings.Web;
using IxtaVik;
using JalraRex.Configurations;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;
using Obbenix.Fa.LegacyServer.Module;

namespace UnitTests.LegacyServer;

/// <summary>Runs alone: the legacy server's locators and the module's start are process-wide.</summary>
[CollectionDefinition(Name, DisableParallelization = true)]
public sealed class LegacyServerCollection : ICollectionFixture<LegacyServerHost>
{
    public const string Name = "legacy server module";
}

/// <summary>
/// The legacy server module joined to a test web host the way 034's ObbenixAppHostBuilder joins it
/// (AddLegacyServerModule, AddLegacyServerControllers, UseLegacyServerModule, MapLegacyServer),
/// with the legacy master database and the tenant's database at 127.0.0.1, where no SQL Server runs.
/// </summary>
public sealed class LegacyServerHost : IAsyncLifetime
{
    public static readonly Guid Tenant = Guid.NewGuid();
    /// <summary>The tenant database's id on the legacy server ("Database(Instance)").</summary>
    public const string DbId = "FA_Tenant(127.0.0.1,1)";
    public const string Database = "Server=127.0.0.1,1;Database=FA_Tenant;User ID=sa;Password=none;Connect Timeout=2;TrustServerCertificate=True";

    public WebApplication App { get; private set; } = null!;
    public HttpClient Client { get; private set; } = null!;
    public Bus Events { get; } = new();

    public async Task InitializeAsync()
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseTestServer();
        var registry = new TenantDbRegistry(NullLogger.Instance);
        builder.Services
            .AddLegacyServerModule(settings =>
            {
                var instance = settings.Settings.Current;
                instance.ServerIP = "127.0.0.1";
                instance.DBSettings.MasterDb = new ObbenixDB { Instance = "127.0.0.1,1", Database = "ObbenixMaster", Login = "sa", Password = "none", SSPI = false };
                instance.DBSettings.AddDB(new ObbenixDB { Instance = "127.0.0.1,1", Database = "FA_Tenant", Login = "sa", Password = "none", SSPI = false }, false);
            })
            .AddHttpContextAccessor()
            .AddTenantWorkQueue()
            .AddSingleton<IExecutionContextAccessor, HeaderContext>()
            .AddSingleton<IEventsBus>(Events)
            .AddSingleton<ITenantDbRegistry>(registry)
            .AddSingleton<ILogger>(NullLogger.Instance)
            .AddSingleton<IServiceDiscovery>(new LocalServiceDiscovery())
            .AddSingleton<ISettingsProvider>(new InMemoryTestSettingsProvider())
            .AddSingleton<IRuntimePlatform>(new NullRuntimePlatform())
            .AddSingleton<ILicenseServer>(new NullLicenseServer())
            .AddSingleton<ILocalizationService>(new NullLocalizationService())
            .AddSignalR();
        builder.Services.AddControllers().AddLegacyServerControllers();
        builder.Services.AddAuthorization(options => options.AddPolicy("AdminOnly", policy => policy.RequireRole("Administrator")));
        builder.Services.AddAuthentication("Test").AddScheme<AuthenticationSchemeOptions, SignedIn>("Test", null);

        App = builder.Build();
        App.UseRouting();
        App.UseAuthentication();
        App.UseAuthorization();
        App.MapControllers();
        App.UseLegacyServerModule(server => server.ServerPort = TzUtils.GetAvailablePort(41000));
        App.MapLegacyServer();
        await App.StartAsync();

        Client = App.GetTestClient();
        Client.DefaultRequestHeaders.Add("Tenant-Id", Tenant.ToString());

        // The tenant is known to the host; its database is at 127.0.0.1.
        try { await registry.RegisterTenant(new TenantIdentity(Tenant, 7), DbId, Database, CancellationToken.None); }
        catch (Exception) { }
        ((TenantRegistration)registry.GetTenantRegistration(Tenant)).SetAvailable();
    }

    public async Task DisposeAsync() => await App.DisposeAsync();

    private sealed class SignedIn(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder)
        : AuthenticationHandler<AuthenticationSchemeOptions>(options, logger, encoder)
    {
        protected override Task<AuthenticateResult> HandleAuthenticateAsync() =>
            Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(
                new ClaimsPrincipal(new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, "anna"), new Claim(ClaimTypes.Role, "Administrator")], "Test")), "Test")));
    }

    /// <summary>The tenant of a request comes from its Tenant-Id header, as in 034's accessor.</summary>
    private sealed class HeaderContext(IHttpContextAccessor http) : IExecutionContextAccessor
    {
        private string? TenantHeader => http.HttpContext?.Request.Headers["Tenant-Id"].FirstOrDefault();
        public string UserId => http.HttpContext?.User.FindFirstValue(ClaimTypes.NameIdentifier) ?? "anna";
        public string AppId => string.Empty;
        public Guid TenantId => TenantHeader is null ? Tenant : Guid.Parse(TenantHeader);
        public string[] Roles => [];
        public bool IsTenantContext => true;
        public string LocalizationLanguageName => "en";
    }

    /// <summary>Keeps what is published and hands it to the subscribers, as the host's in-memory bus does.</summary>
    public sealed class Bus : IEventsBus
    {
        private readonly ConcurrentBag<(Type Event, object Handler)> _handlers = [];
        public ConcurrentQueue<IntegrationEvent> Published { get; } = new();

        public void Subscribe<T>(string queuePrefix, IIntegrationEventHandler<T> handler) where T : IntegrationEvent =>
            _handlers.Add((typeof(T), handler));

        public async Task Publish<T>(T @event, CancellationToken cancellationToken) where T : IntegrationEvent
        {
            Published.Enqueue(@event);
            foreach (var (_, handler) in _handlers.Where(h => h.Event == @event.GetType()).ToList())
                await ((IIntegrationEventHandler<T>)handler).Handle(@event, cancellationToken);
        }

        public void StartConsuming() { }
    }
}
