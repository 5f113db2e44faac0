using System.Collections.Concurrent;
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using Microsoft.IdentityModel.Tokens;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.EventBus.InMemory;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.ServiceDiscovery;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.Reporting.Migration;
using Obbenix.Reporting.Application;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.UserAccess.Application;
using Obbenix.UserAccess.Application.Common.Interfaces;

namespace UnitTests.Reporting;

/// <summary>
/// The reporting module hosted as the host (034) joins it: AddReporting, AddReportingControllers,
/// UseReporting, MapReporting, with what the host hands in. SQL Server stays the database, named
/// by a setting on this machine where none listens: a job is complete when it reaches it.
/// </summary>
public sealed class ReportingHost : IAsyncLifetime
{
    public const string Server = "Server=localhost,1;Database=reporting;User Id=obbenix;Password=none;Encrypt=false;Connect Timeout=1;ConnectRetryCount=0";

    public sealed class Accounts : IAuthenticationService, ICurrentUserAccountService
    {
        private readonly SymmetricSecurityKey _key = new(RandomNumberGenerator.GetBytes(32));

        public string Token(string userId, params string[] roles) =>
            new JwtSecurityTokenHandler().CreateEncodedJwt(new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, userId), .. roles.Select(r => new Claim(ClaimTypes.Role, r))]),
                Expires = DateTime.UtcNow.AddHours(1),
                SigningCredentials = new SigningCredentials(_key, SecurityAlgorithms.HmacSha256)
            });

        public AuthenticationResult Authenticate(string userId, string password, string appId) => new InvalidAuthenticationResult();

        public ValidateTokenResult VerifyToken(string accessToken)
        {
            try
            {
                return new SuccessFullValidateTokenResult(new JwtSecurityTokenHandler().ValidateToken(accessToken,
                    new TokenValidationParameters { ValidateIssuer = false, ValidateAudience = false, IssuerSigningKey = _key, NameClaimType = ClaimTypes.NameIdentifier },
                    out _));
            }
            catch (Exception)
            {
                return new InvalidValidateTokenResult();
            }
        }

        public Task<bool> HasPermissionAsync(string userId, PermissionKey permission, CancellationToken cancellationToken) =>
            Task.FromResult(true);

        public Task<IReadOnlyCollection<PermissionKey>> GetPermissionsAsync(string userId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyCollection<PermissionKey>>([]);
    }

    /// <summary>As the host's accessor: user and roles from the token, the tenant from the Tenant-Id header.</summary>
    private sealed class RequestContext(IHttpContextAccessor http) : IExecutionContextAccessor
    {
        public string UserId => http.HttpContext?.User.FindFirstValue(ClaimTypes.NameIdentifier)!;
        public string AppId => "";
        public Guid TenantId => Guid.Parse(http.HttpContext!.Request.Headers["Tenant-Id"]!);
        public string[] Roles => http.HttpContext?.User.FindAll(ClaimTypes.Role).Select(c => c.Value).ToArray() ?? [];
        public bool IsTenantContext => (http.HttpContext?.Request.Headers["Tenant-Id"] ?? StringValues.Empty) != StringValues.Empty;
        public string LocalizationLanguageName => "de";
    }

    /// <summary>The legacy server's parts, which are not hosted here: no legacy reports, every group visible, one fiscal year.</summary>
    private sealed class Legacy : ILegacyReportManager, IReportGroupVisibilityProvider, ILegacyTenantService
    {
        public Task<LegacyTenantInfoDto> GetTenantInfo(Guid tenantId, CancellationToken cancellationToken) =>
            Task.FromResult(new LegacyTenantInfoDto("Muster AG", "8000", "Zürich", "Bahnhofstrasse 1", false, false, "", false, false, 1, "CHF",
                false, false, false, false, [new LegacyFiscalYearDto(1, "2024", new DateOnly(2024, 1, 1), new DateOnly(2024, 12, 31), 0, 0)]));
        public Task<DbReportInfo> GetReportsFromDb(string dbId, CancellationToken cancellationToken) => Task.FromResult(new DbReportInfo([]));
        public Task<IReadOnlyList<ReportJob>> GetTenantReportJobs(Guid tenantId, CancellationToken cancellationToken) => Task.FromResult<IReadOnlyList<ReportJob>>([]);
        public Task<IReadOnlyList<ReportOption>> GetTenantReportOptions(Guid tenantId, CancellationToken cancellationToken) => Task.FromResult<IReadOnlyList<ReportOption>>([]);
        public bool IsVisible(string user, int groupType) => true;
        public bool IsReportingModuleVisible(string user) => true;
    }

    /// <summary>The licence server can't be had here: it refuses.</summary>
    private sealed class NoLicence : ILicenseService
    {
        public bool IsLicensed(string licenseItemName, string login) => false;
    }

    public sealed class RecordingLog : ILogger
    {
        public readonly ConcurrentQueue<(string Message, Exception? Exception)> Entries = new();
        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
        public bool IsEnabled(LogLevel logLevel) => true;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter) =>
            Entries.Enqueue((formatter(state, exception), exception));
    }

    public readonly Accounts Users = new();
    public readonly RecordingLog Logger = new();
    public readonly Guid Tenant = Guid.NewGuid();
    public WebApplication App = null!;
    public HttpClient Client = null!;

    public async Task InitializeAsync()
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseTestServer();
        var services = builder.Services;

        // What 034's ConfigureServices registers for the module; the master database info comes
        // from the legacy server there, activated once the master database is known.
        services.AddReporting()
                .AddUserAccess(() => Users, () => Users, Logger);
        services.AddHttpContextAccessor();
        services.AddTenantWorkQueue();
        services.AddSingleton<IExecutionContextAccessor, RequestContext>();
        services.AddSingleton<IEventsBus, InMemoryEventBusClient>();
        services.AddSingleton<ITenantDbRegistry>(sp => new TenantDbRegistry(Logger, sp.GetRequiredService<IHostApplicationLifetime>()));
        services.AddSingleton<ILegacyReportManager, Legacy>();
        services.AddSingleton<IReportGroupVisibilityProvider, Legacy>();
        services.AddSingleton<ILegacyTenantService, Legacy>();
        services.AddSingleton<ILicenseService, NoLicence>();
        var master = new MasterDbInfo(Logger);
        master.Activate(Server);
        services.AddSingleton<IMasterDbInfo>(master);
        services.AddSingleton<IServiceDiscovery>(new LocalServiceDiscovery());
        services.AddSignalR();
        services.AddControllers().AddReportingControllers().AddUserAccessControllers();

        App = builder.Build();

        // A tenant whose database was set up before: registered before the module adds its
        // initializers, so it is available at once.
        await App.Services.GetRequiredService<ITenantDbRegistry>().RegisterTenant(new TenantIdentity(Tenant, 7), "tenant-db", Server, default);

        // What 034's ConfigureApplication does for the module.
        App.UseRouting();
        App.UseUserAccess();
        App.MapControllerRoute(name: "default", pattern: "{controller}/{action=Index}/{id?}");
        App.UseReporting(updateReports: true);
        App.MapReporting();
        await App.StartAsync();
        Client = App.GetTestClient();
    }

    public async Task DisposeAsync()
    {
        await App.StopAsync();
        await App.DisposeAsync();
    }
}

public sealed class ReportingHostTests(ReportingHost host) : IClassFixture<ReportingHost>
{
    private HttpRequestMessage Request(HttpMethod method, string path, HttpContent? content = null, params string[] roles)
    {
        var request = new HttpRequestMessage(method, "/api/finance/v1/reporting/" + path) { Content = content };
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", host.Users.Token("anna", roles));
        request.Headers.Add("Tenant-Id", host.Tenant.ToString());
        return request;
    }

    private static MultipartFormDataContent File(string json) =>
        new() { { new ByteArrayContent(Encoding.UTF8.GetBytes(json)), "formFile", "export.json" } };

    /// <summary>The job ran through controller, module and handler and ended at the configured server.</summary>
    private async Task ReachesTheServer(HttpRequestMessage request)
    {
        var error = await Record.ExceptionAsync(() => host.Client.SendAsync(request));

        Assert.True(error is SqlException || error?.InnerException is SqlException, error?.ToString() ?? "no error");
    }

    [Fact]
    public async Task Start_MigratesTheMasterDatabase_UpToTheServer()
    {
        for (var i = 0; i < 100 && !host.Logger.Entries.Any(e => e.Message.Contains("migrating reporting database")); i++)
            await Task.Delay(100);

        var failure = host.Logger.Entries.Single(e => e.Message.Contains("migrating reporting database"));
        Assert.IsType<SqlException>(failure.Exception);
    }

    [Fact]
    public async Task Start_NewTenantDatabase_IsMigratedUpToTheServer()
    {
        var registry = host.App.Services.GetRequiredService<ITenantDbRegistry>();

        var error = await Record.ExceptionAsync(() => registry.RegisterTenant(new TenantIdentity(Guid.NewGuid(), 8), "new-tenant-db", ReportingHost.Server, default));

        Assert.IsType<SqlException>(error);
    }

    [Fact]
    public Task Reports_List() => ReachesTheServer(Request(HttpMethod.Get, "reports/all"));

    [Fact]
    public Task ReportJobs_List() => ReachesTheServer(Request(HttpMethod.Get, "report-jobs"));

    [Fact]
    public Task Attachments_List() => ReachesTheServer(Request(HttpMethod.Get, "attachments"));

    /// <summary>The other attachments API (Api/Attachments/AttachmentController): cache, then the module's list.</summary>
    [Fact]
    public Task Attachments_OtherApi_List()
    {
        var request = new HttpRequestMessage(HttpMethod.Get, "/api/reporting/attachments/list?AttachmentCategoryId=" + Guid.NewGuid());
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", host.Users.Token("anna"));
        request.Headers.Add("Tenant-Id", host.Tenant.ToString());
        return ReachesTheServer(request);
    }

    [Fact]
    public Task Presets_ValueOnADate() => ReachesTheServer(Request(HttpMethod.Get, $"presets/{Guid.NewGuid()}/value/date/2024-03-01"));

    [Fact]
    public Task Import_ReportJobsFile() =>
        ReachesTheServer(Request(HttpMethod.Post, "import", File($"{{\"ReportJobs\":[{{\"ReportJobId\":\"{Guid.NewGuid()}\"}}]}}"), "Administrator"));

    [Fact]
    public Task Favorites_List() => ReachesTheServer(Request(HttpMethod.Get, "favorites"));

    [Fact]
    public Task AvailableItems_List() => ReachesTheServer(Request(HttpMethod.Get, "available-items"));

    [Fact]
    public async Task Import_CustomReports_IsRefusedWithoutAReportDesignerLicence()
    {
        var error = await Record.ExceptionAsync(() =>
            host.Client.SendAsync(Request(HttpMethod.Post, "import", File("{\"reports\":[{}]}"), "Administrator")));

        Assert.IsType<ObbenixBaseException>(error);
        Assert.Equal("The report designer is not licensed.", error.Message);
    }

    [Theory]
    [InlineData("/hubs/reports")]
    [InlineData("/hubs/attachments")]
    public async Task Hubs_AreMapped_ForSignedInUsersOnly(string hub)
    {
        var signedIn = new HttpRequestMessage(HttpMethod.Post, hub + "/negotiate?negotiateVersion=1");
        signedIn.Headers.Authorization = new AuthenticationHeaderValue("Bearer", host.Users.Token("anna"));

        Assert.Equal(HttpStatusCode.OK, (await host.Client.SendAsync(signedIn)).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await host.Client.PostAsync(hub + "/negotiate?negotiateVersion=1", null)).StatusCode);
    }
}
