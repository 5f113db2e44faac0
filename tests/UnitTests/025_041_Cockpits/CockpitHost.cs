using System.Collections.Concurrent;
using System.Security.Claims;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.Cockpits.Application;
using Obbenix.Fa.LegacyServer.Contracts;

namespace UnitTests.Cockpits;

/// <summary>
/// The cockpit module joined to a test web host through its own CockpitsStartup (AddCockpitModule,
/// AddCockpitControllers, UseCockpitModule, MapCockpitEndpoints), with what a host hands in: the
/// signed-in administrator, the Tenant-Id header, one tenant whose SQL Server database can't be
/// reached, and legacy services answering for one tenant.
/// </summary>
public sealed class CockpitHost : IAsyncLifetime
{
    public static readonly Guid Tenant = Guid.NewGuid();
    /// <summary>
    /// Port 1 with a 2-second connect timeout makes every connection attempt to this database fail
    /// quickly.
    /// </summary>
    public const string Database = "Server=localhost,1;Database=FA_Cockpit;User ID=sa;Password=none;Connect Timeout=2;TrustServerCertificate=True";

    public WebApplication App { get; private set; } = null!;
    public HttpClient Client { get; private set; } = null!;
    /// <summary>
    /// Wraps the real registry, so registration behaves as in a host while the tenant initializer
    /// stays reachable.
    /// </summary>
    public Registry Tenants { get; } = new(new TenantDbRegistry(NullLogger.Instance));
    public Exception? RegistrationError { get; private set; }
    /// <summary>
    /// Registered as the ILogger, so every exception the module logs lands in Errors.
    /// </summary>
    public Recorder Logger { get; } = new();

    public async Task InitializeAsync()
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseTestServer();
        var legacy = new Legacy();
        builder.Services
            .AddCockpitModule()
            .AddHttpContextAccessor()
            .AddTenantWorkQueue()
            .AddSingleton<IExecutionContextAccessor, HeaderContext>()
            .AddSingleton<IEventsBus>(new Bus())
            .AddSingleton<ITenantDbRegistry>(Tenants)
            .AddSingleton<ILogger>(Logger)
            .AddSingleton<ICurrentUserAccountService, AllPermissions>()
            .AddSingleton<ITenantAccessAuthorizer, AllPermissions>()
            .AddSingleton<IServiceDiscovery>(new LocalServiceDiscovery())
            .AddSingleton<ILegacyAccountService>(legacy)
            .AddSingleton<ILegacyBudgetService>(legacy)
            .AddSingleton<ILegacyCoaService>(legacy)
            .AddSingleton<ILegacyCostCenterService>(legacy)
            .AddSingleton<ILegacyTenantService>(legacy)
            .AddSingleton<ILegacyPostingSource>(legacy)
            .AddSignalR();
        builder.Services.AddControllers().AddCockpitControllers();
        // The "Test" scheme signs every request in as an administrator, which meets the AdminOnly
        // policy.
        builder.Services.AddAuthentication("Test").AddScheme<AuthenticationSchemeOptions, SignedIn>("Test", null);
        builder.Services.AddAuthorization(o => o.AddPolicy("AdminOnly", p => p.RequireRole("Administrator")));

        App = builder.Build();
        // Routing comes before authentication and authorization so that the endpoint's policy is
        // known when they run.
        App.UseRouting();
        App.UseAuthentication();
        App.UseAuthorization();
        App.MapControllers();
        App.UseCockpitModule();
        App.MapCockpitEndpoints();
        await App.StartAsync();

        Client = App.GetTestClient();
        // Every request from this client carries the one test tenant.
        Client.DefaultRequestHeaders.Add("Tenant-Id", Tenant.ToString());

        // Registering the tenant runs the module's database initializer (its EF migrations), which
        // stops at the SQL Server connection; the tenant's requests then go on to that database.
        try
        {
            await Tenants.RegisterTenant(new TenantIdentity(Tenant, 7), "FA_Cockpit", Database, CancellationToken.None);
        }
        catch (Exception ex)
        {
            // The failure is kept for the tests, and setup goes on so the tenant can still be made
            // available.
            RegistrationError = ex;
        }

        ((TenantRegistration)Tenants.GetTenantRegistration(Tenant)).SetAvailable();
    }

    public async Task DisposeAsync() => await App.DisposeAsync();

    /// <summary>The host's registry, keeping the tenant initializer the module adds so a test can run it.</summary>
    public sealed class Registry(TenantDbRegistry inner) : ITenantDbRegistry
    {
        /// <summary>
        /// Null until the module adds its initializer.
        /// </summary>
        public Func<ITenantRegistration, CancellationToken, Task> TenantInitializer { get; private set; } = null!;
        public Task RegisterTenant(TenantIdentity identity, string dbId, string connectionString, CancellationToken cancellationToken) =>
            inner.RegisterTenant(identity, dbId, connectionString, cancellationToken);
        public ITenantRegistration UnregisterTenant(TenantIdentity identity) => inner.UnregisterTenant(identity)!;
        public ITenantRegistration GetTenantRegistration(TenantIdentity identity) => inner.GetTenantRegistration(identity);
        public ITenantRegistration GetTenantRegistration(Guid tenantId) => inner.GetTenantRegistration(tenantId);
        public bool TryGetTenantRegistration(TenantIdentity identity, out ITenantRegistration tenantRegistration) => inner.TryGetTenantRegistration(identity, out tenantRegistration!);
        public bool TryGetTenantRegistration(Guid tenantId, out ITenantRegistration tenantRegistration) => inner.TryGetTenantRegistration(tenantId, out tenantRegistration!);
        public IReadOnlyList<ITenantRegistration> GetAllTenantRegistrations() => inner.GetAllTenantRegistrations();
        public void AddDbInitializer(string initializerName, Func<IDatabaseInfo, CancellationToken, Task> dbInitializer) => inner.AddDbInitializer(initializerName, dbInitializer);

        /// <summary>
        /// Keeps only the last initializer added. The inner registry still receives every one.
        /// </summary>
        public void AddTenantInitializer(string initializerName, Func<ITenantRegistration, CancellationToken, Task> tenantInitializer, Func<ITenantRegistration, CancellationToken, Task> tenantDeinitializer)
        {
            TenantInitializer = tenantInitializer;
            inner.AddTenantInitializer(initializerName, tenantInitializer, tenantDeinitializer);
        }
    }

    /// <summary>Keeps every logged exception, so background jobs can be followed to their end.</summary>
    public sealed class Recorder : ILogger
    {
        public ConcurrentQueue<Exception> Errors { get; } = new();
        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
        /// <summary>
        /// Every level is enabled, so each exception reaches Log.
        /// </summary>
        public bool IsEnabled(LogLevel logLevel) => true;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        {
            // Only entries with an exception are kept. Plain messages are dropped.
            if (exception is not null)
                Errors.Enqueue(exception);
        }
    }

    private sealed class SignedIn(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder)
        : AuthenticationHandler<AuthenticationSchemeOptions>(options, logger, encoder)
    {
        protected override Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            // A fixed user whose NameIdentifier becomes the context's UserId, with the
            // Administrator role.
            var identity = new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, "anna"), new Claim(ClaimTypes.Name, "anna"),
                new Claim(ClaimTypes.Role, "Administrator")], "Test");
            return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(identity), "Test")));
        }
    }

    /// <summary>The tenant of a request comes from its Tenant-Id header.</summary>
    private sealed class HeaderContext(IHttpContextAccessor http) : IExecutionContextAccessor
    {
        private string? TenantHeader => http.HttpContext?.Request.Headers["Tenant-Id"].FirstOrDefault();
        /// <summary>
        /// Falls back to "system" when there is no request, as in background work.
        /// </summary>
        public string UserId => http.HttpContext?.User.FindFirstValue(ClaimTypes.NameIdentifier) ?? "system";
        public string AppId => string.Empty;
        /// <summary>
        /// Throws when the header is missing. Callers can check IsTenantContext first.
        /// </summary>
        public Guid TenantId => Guid.Parse(TenantHeader ?? throw new ApplicationException("No Tenant-Id"));
        public string[] Roles => http.HttpContext?.User.FindAll(ClaimTypes.Role).Select(x => x.Value).ToArray() ?? [];
        public bool IsTenantContext => !string.IsNullOrEmpty(TenantHeader);
        public string LocalizationLanguageName => "de";
    }

    private sealed class AllPermissions : ICurrentUserAccountService, ITenantAccessAuthorizer
    {
        /// <summary>
        /// Every permission check passes, while the listed permissions stay empty.
        /// </summary>
        public Task<bool> HasPermissionAsync(string userId, PermissionKey permission, CancellationToken cancellationToken) => Task.FromResult(true);
        public Task<IReadOnlyCollection<PermissionKey>> GetPermissionsAsync(string userId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyCollection<PermissionKey>>([]);
        public Task<bool> HasTenantAccess(string userLogin, Guid tenantId, CancellationToken cancellationToken) => Task.FromResult(true);
    }

    /// <summary>Publishes to the subscribers directly, so the tests see the module's handlers run.</summary>
    public sealed class Bus : IEventsBus
    {
        private readonly ConcurrentBag<(Type Event, object Handler)> _handlers = [];
        public void Subscribe<T>(string queuePrefix, IIntegrationEventHandler<T> handler) where T : IntegrationEvent => _handlers.Add((typeof(T), handler));

        /// <summary>
        /// Handlers are picked by the event's exact runtime type and awaited one after another, on
        /// a copy of the list taken first.
        /// </summary>
        public async Task Publish<T>(T @event, CancellationToken cancellationToken) where T : IntegrationEvent
        {
            foreach (var (_, handler) in _handlers.Where(h => h.Event == @event.GetType()).ToList())
                await ((IIntegrationEventHandler<T>)handler).Handle(@event, cancellationToken);
        }

        /// <summary>
        /// Nothing to start: Publish already calls the handlers directly.
        /// </summary>
        public void StartConsuming() { }
    }

    /// <summary>The legacy server's answers for one tenant: a master chart with one balance area, one fiscal year, one posting.</summary>
    private sealed class Legacy : ILegacyAccountService, ILegacyBudgetService, ILegacyCoaService, ILegacyCostCenterService, ILegacyTenantService, ILegacyPostingSource
    {
        public Task<IReadOnlyList<LegacyAccountDto>> GetAccounts(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<LegacyAccountDto>>([new LegacyAccountDto(1000, "1000", "Kasse", 1, -1, "CHF")]);
        public Task<IReadOnlyList<LegacyAccountDetailsDto>> GetAccountsWithBalances(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<LegacyAccountDetailsDto>>([]);
        public Task<IReadOnlyList<LegacyBudgetDto>> GetBudgets(Guid tenantId, int fiscalYearId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<LegacyBudgetDto>>([]);
        public Task<LegacyBudgetDetailsDto> GetBudgetDetails(Guid tenantId, IReadOnlyList<int> budgetIds, IReadOnlyList<int> accountIds, CancellationToken cancellationToken) =>
            Task.FromResult(new LegacyBudgetDetailsDto([]));
        public Task<LegacyCoaInfoDto> GetCoas(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult(new LegacyCoaInfoDto([new LegacyCoaDto(1, "Master", true)], [new LegacyAccountAreaDto(1, "Bilanz", 0)]));
        public Task<IReadOnlyList<LegacyAccountAreaWithItemsDto>> GetCoaTrees(Guid tenantId, int coaId, IReadOnlyList<int> accountAreaIds, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<LegacyAccountAreaWithItemsDto>>([new LegacyAccountAreaWithItemsDto(1, "Bilanz", 0,
                [new LegacyCoaTreeItemDto(10, "1000", "Kasse", 1, false, 1000, true, true, [], [])])]);
        public Task<IReadOnlyList<LegacyCostCenterDto>> GetCostCenters(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<LegacyCostCenterDto>>([]);
        public Task<IReadOnlyList<LegacyCostCenterTreeItemDto>> GetCostCenterTree(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<LegacyCostCenterTreeItemDto>>([new LegacyCostCenterTreeItemDto(5, "5", "Verkauf", "", 1, [])]);
        public Task<LegacyTenantInfoDto> GetTenantInfo(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult(new LegacyTenantInfoDto("Muster AG", "8000", "Zürich", "Bahnhofstrasse 1", false, false, "", false, false, 1, "CHF",
                false, false, false, false, [new LegacyFiscalYearDto(1, "2024", new DateOnly(2024, 1, 1), new DateOnly(2024, 12, 31), 2900, 0)]));
        /// <summary>
        /// Always an empty chunk, whose next position is one past the one asked for.
        /// </summary>
        public Task<LegacyPostingChunkDto> GetPostingsSince(Guid tenantId, int position, CancellationToken cancellationToken) =>
            Task.FromResult(new LegacyPostingChunkDto(position, position + 1, []));
    }
}
