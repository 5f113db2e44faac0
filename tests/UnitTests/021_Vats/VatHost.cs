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
using Microsoft.Extensions.Options;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.Vats.Application;
using Obbenix.Fa.Vats.Migrations;

namespace UnitTests.Vats;

/// <summary>
/// The VAT module joined to a test web host the way 034's ObbenixAppHostBuilder joins it
/// (AddVatModule, AddVatControllers, UseVatModule, MapVatEndpoints). What the host hands in is
/// made here: the signed-in user, the Tenant-Id header, one tenant whose SQL Server database
/// can't be reached, and legacy services answering with one tenant's settings.
/// </summary>
public sealed class VatHost : IAsyncLifetime
{
    public static readonly Guid Tenant = Guid.NewGuid();
    public const string Database = "Server=localhost,1;Database=FA_Vat;User ID=sa;Password=none;Connect Timeout=2;TrustServerCertificate=True";

    public WebApplication App { get; private set; } = null!;
    public HttpClient Client { get; private set; } = null!;
    public TenantDbRegistry Registry { get; } = new(Recorder.Instance);
    public Exception? RegistrationError { get; private set; }
    public Recorder Logger { get; } = Recorder.Instance;

    public async Task InitializeAsync()
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseTestServer();
        var legacy = new Legacy();
        builder.Services
            .AddVatModule()
            .AddHttpContextAccessor()
            .AddTenantWorkQueue()
            .AddSingleton<IExecutionContextAccessor, HeaderContext>()
            .AddSingleton<IEventsBus>(new Bus())
            .AddSingleton<ITenantDbRegistry>(Registry)
            .AddSingleton<ILogger>(Logger)
            .AddSingleton<ICurrentUserAccountService, AllPermissions>()
            .AddSingleton<ITenantAccessAuthorizer, AllPermissions>()
            .AddSingleton<IServiceDiscovery>(new LocalServiceDiscovery())
            .AddSingleton<ILegacyVatReportSource>(legacy)
            .AddSingleton<ILegacyTenantService>(legacy)
            .AddSingleton<ILegacyVatService>(legacy)
            .AddSingleton<ILegacyAccountService>(legacy)
            .AddSingleton<ILegacyTransactionService>(legacy)
            .AddSingleton<ILegacyPostingSource>(legacy)
            .AddSingleton<ILegacyPartyService>(legacy)
            .AddSignalR();
        builder.Services.AddControllers().AddVatControllers();
        builder.Services.AddAuthentication("Test").AddScheme<AuthenticationSchemeOptions, SignedIn>("Test", null);

        App = builder.Build();
        App.UseRouting();
        App.UseAuthentication();
        App.UseAuthorization();
        App.MapControllerRoute(name: "default", pattern: "{controller}/{action=Index}/{id?}");
        App.UseVatModule();
        App.MapVatEndpoints();
        await App.StartAsync();

        Client = App.GetTestClient();
        Client.DefaultRequestHeaders.Add("Tenant-Id", Tenant.ToString());

        // Registering the tenant runs the module's database initializer (its EF migrations), which
        // stops at the SQL Server connection; the registry then holds the tenant as unavailable.
        try
        {
            await Registry.RegisterTenant(new TenantIdentity(Tenant, 7), "FA_Vat", Database, CancellationToken.None);
        }
        catch (Exception ex)
        {
            RegistrationError = ex;
        }

        // The database exists as far as the requests are concerned, so they go on to it.
        ((TenantRegistration)Registry.GetTenantRegistration(Tenant)).SetAvailable();
    }

    public async Task DisposeAsync() => await App.DisposeAsync();

    /// <summary>Keeps every logged exception, so background jobs can be followed to their end.</summary>
    public sealed class Recorder : ILogger
    {
        public static readonly Recorder Instance = new();
        public ConcurrentQueue<(string Message, Exception Error)> Errors { get; } = new();

        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
        public bool IsEnabled(LogLevel logLevel) => true;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        {
            if (exception is not null)
                Errors.Enqueue((formatter(state, exception), exception));
        }

        public async Task<(string Message, Exception Error)> WaitFor(Func<(string Message, Exception Error), bool> match)
        {
            for (var i = 0; i < 300; i++)
            {
                var found = Errors.FirstOrDefault(match);
                if (found.Error is not null)
                    return found;
                await Task.Delay(100);
            }

            throw new TimeoutException("Nothing of that kind was logged.");
        }
    }

    private sealed class SignedIn(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder)
        : AuthenticationHandler<AuthenticationSchemeOptions>(options, logger, encoder)
    {
        protected override Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            var identity = new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, "admin"), new Claim(ClaimTypes.Name, "admin"),
                new Claim(ClaimTypes.Role, "Administrator")], "Test");
            return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(identity), "Test")));
        }
    }

    /// <summary>The tenant of a request comes from its Tenant-Id header, as in 034's accessor.</summary>
    private sealed class HeaderContext(IHttpContextAccessor http) : IExecutionContextAccessor
    {
        private string? TenantHeader => http.HttpContext?.Request.Headers["Tenant-Id"].FirstOrDefault();
        public string UserId => http.HttpContext?.User.FindFirstValue(ClaimTypes.NameIdentifier)!;
        public string AppId => string.Empty;
        public Guid TenantId => Guid.Parse(TenantHeader ?? throw new ApplicationException("No Tenant-Id"));
        public string[] Roles => http.HttpContext?.User.FindAll(ClaimTypes.Role).Select(x => x.Value).ToArray() ?? [];
        public bool IsTenantContext => !string.IsNullOrEmpty(TenantHeader);
        public string LocalizationLanguageName => "en";
    }

    private sealed class AllPermissions : ICurrentUserAccountService, ITenantAccessAuthorizer
    {
        public Task<bool> HasPermissionAsync(string userId, PermissionKey permission, CancellationToken cancellationToken) => Task.FromResult(true);
        public Task<IReadOnlyCollection<PermissionKey>> GetPermissionsAsync(string userId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyCollection<PermissionKey>>([]);
        public Task<bool> HasTenantAccess(string userLogin, Guid tenantId, CancellationToken cancellationToken) => Task.FromResult(true);
    }

    /// <summary>Publishes to the subscribers directly, so the tests see the module's handlers run.</summary>
    public sealed class Bus : IEventsBus
    {
        private readonly ConcurrentBag<(Type Event, object Handler)> _handlers = [];

        public void Subscribe<T>(string queuePrefix, IIntegrationEventHandler<T> handler) where T : IntegrationEvent =>
            _handlers.Add((typeof(T), handler));

        public async Task Publish<T>(T @event, CancellationToken cancellationToken) where T : IntegrationEvent
        {
            foreach (var (_, handler) in _handlers.Where(h => h.Event == @event.GetType()).ToList())
                await ((IIntegrationEventHandler<T>)handler).Handle(@event, cancellationToken);
        }

        public void StartConsuming() { }
    }

    /// <summary>The legacy server's answers for one quarterly, agreed-consideration tenant.</summary>
    private sealed class Legacy : ILegacyVatReportSource, ILegacyTenantService, ILegacyVatService, ILegacyAccountService,
        ILegacyTransactionService, ILegacyPostingSource, ILegacyPartyService
    {
        public Task<IReadOnlyList<VatReport>> GetLegacyVatReports(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<VatReport>>([]);

        public Task<LegacyTenantInfoDto> GetTenantInfo(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult(new LegacyTenantInfoDto("Muster AG", "8000", "Zürich", "Bahnhofstrasse 1", false, false,
                "CHE-123.456.789 MWST", false, false, 1, "CHF", false, false, false, false,
                [new LegacyFiscalYearDto(1, "2024", new DateOnly(2024, 1, 1), new DateOnly(2024, 12, 31), 9000, 0)]));

        public Task<IReadOnlyList<LegacyVatDto>> GetVats(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<LegacyVatDto>>([]);

        public Task<IReadOnlyList<LegacyVatGroupPeriodDto>> GetVatGroups(Guid tenantId, DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<LegacyVatGroupPeriodDto>>([]);

        public Task<IReadOnlyList<LegacyAccountDto>> GetAccounts(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<LegacyAccountDto>>([]);

        public Task<IReadOnlyList<LegacyAccountDetailsDto>> GetAccountsWithBalances(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<LegacyAccountDetailsDto>>([]);

        public Task DeleteVatReportLinkedTransaction(Guid tenantId, Guid vatReportId, string emittedBy, CancellationToken cancellationToken) =>
            Task.CompletedTask;

        public Task<LegacyPostingChunkDto> GetPostingsSince(Guid tenantId, int position, CancellationToken cancellationToken) =>
            throw new NotSupportedException("The posting stream is not read in these tests.");

        public Task<IReadOnlyList<LegacyPartyDto>> GetPartiesByIds(Guid tenantId, IReadOnlyCollection<int> partyIds, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyList<LegacyPartyDto>>([]);
    }
}
