using System.Collections.Concurrent;
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Security.Claims;
using System.Security.Cryptography;
using IxtaVik;
using JalraRex.Configurations;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Modules.Api;
using Obbenix.UserAccess.Application.Common.Interfaces;
using UnitTests.Proxy;

namespace UnitTests.ModulesServer;

[CollectionDefinition(ModulesHost.Collection)]
public sealed class ModulesHostCollection : ICollectionFixture<ModulesHost>;

/// <summary>
/// The modules server as its Program starts it: ObbenixAppHostBuilder builds the app, which listens
/// on free loopback ports (the REST API over plain HTTP, the proxy, the legacy TCP server). Only
/// what the host takes from outside is set here, through its own With/Configure calls and
/// settings: the signed-in users, the tenants, the legacy server's system login and its REST API
/// (a loopback stand-in, two to move between), SQL Server at 127.0.0.1 where none listens, and the
/// Development environment with traffic recording on. One host serves every module test of the
/// process (the modules keep their container in static fields).
/// </summary>
public sealed class ModulesHost : IAsyncLifetime
{
    public const string Collection = "Modules host";
    public const string Database = "Data Source=127.0.0.1,1;Initial Catalog=FA_Tenant;User ID=sa;Password=none;Connect Timeout=2;TrustServerCertificate=True";
    /// <summary>The tenant database's id on the legacy server ("Database(Instance)").</summary>
    public const string DbId = "FA_Tenant(127.0.0.1,1)";
    public const string SysLogin = "admin";
    public const string SysPassword = "secret";

    public static readonly Guid Tenant = Guid.NewGuid();

    public Accounts Users { get; } = new();
    public RecordingLog Logger { get; } = new();
    public TenantDbRegistry Registry { get; }
    public WebApplication App { get; private set; } = null!;
    public HttpClient Client { get; private set; } = null!;
    public ushort RestPort { get; private set; }
    public ushort ProxyPort { get; private set; }
    public Exception? RegistrationError { get; private set; }
    public LegacyRest Rest { get; } = new("rest-1");
    public LegacyRest MovedRest { get; } = new("rest-2");
    public string RecordingDirectory { get; } = Path.Combine(Path.GetTempPath(), "proxy-recording-" + Guid.NewGuid().ToString("N"));
    public IServer LegacyServer => _host.LegacyServer;

    private ObbenixAppHostBuilder _host = null!;

    public ModulesHost() => Registry = new TenantDbRegistry(Logger);

    public async Task InitializeAsync()
    {
        await Rest.StartAsync();
        await MovedRest.StartAsync();
        // Below the range the system hands out for outgoing connections and port 0 (32768 up on
        // Linux), so that no connection of a test running beside takes them before the host binds.
        RestPort = TzUtils.GetAvailablePort(27000);
        ProxyPort = TzUtils.GetAvailablePort(28000, RestPort);
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { EnvironmentName = Environments.Development });
        builder.Configuration.AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["TrafficRecording:Enabled"] = "true",
            ["TrafficRecording:OutputDirectory"] = RecordingDirectory,
            ["ASPNETCORE_URLS"] = $"http://127.0.0.1:{ProxyPort}",
            // The REST API over plain HTTP (the setting overrides WithoutRestProtection).
            ["ProtectRestApi"] = "false",
            ["ObbenixFaApiConfiguration:InstanceName"] = "TEST",
            ["ObbenixFaApiConfiguration:AutoStart"] = "true",
            ["ConnectionStrings:masterDb"] = Database.Replace("FA_Tenant", "FA_ObbenixMaster"),
            // The tenant's database is the legacy server's own setting (below), not one of the host's.
            ["ConnectionStrings:obbenixFA"] = "",
        });
        _host = ObbenixAppHostBuilder.Create(builder)
            .WithoutRestProtection()
            .WithRestPort(RestPort)
            .WithLogger(Logger)
            .WithSettingProvider(new InMemoryTestSettingsProvider())
            .WithAuthenticationService(Users)
            .WithCurrentUserPermissionService(Users)
            // The tenants the legacy server reads from its master database, which can't be had
            // here: the test registers its tenant itself.
            .WithTenantDbRegistry(Registry)
            .ConfigureServer(server =>
            {
                server.Settings.Current.ServerIP = "127.0.0.1";
                server.Settings.Current.SysLogin = SysLogin;
                server.Settings.Current.SysPassword = SysPassword;
                server.Settings.Current.RestAddress = "127.0.0.1";
                server.Settings.Current.RestApiPort = (ushort)Rest.Port;
                server.Settings.Current.DBSettings.AddDB(new ObbenixDB { Instance = "127.0.0.1,1", Database = "FA_Tenant", Login = "sa", Password = "none", SSPI = false }, false);
            });
        App = (WebApplication)_host.Build();
        // The licence folder is watched while the legacy server listens (the installation makes it).
        Directory.CreateDirectory(Path.GetDirectoryName(TzTypesSettings.LicFilePath)!);
        await App.StartAsync();
        Client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{RestPort}") };

        // A tenant of the legacy server: registering it runs the modules' database initializers,
        // which stop at the SQL Server connection; the requests then go on to its database.
        RegistrationError = await Record.ExceptionAsync(() => Registry.RegisterTenant(new TenantIdentity(Tenant, 7), DbId, Database, CancellationToken.None));
        ((TenantRegistration)Registry.GetTenantRegistration(Tenant)).SetAvailable();
    }

    public async Task DisposeAsync()
    {
        Client.Dispose();
        await App.StopAsync();
        await App.DisposeAsync();
        await Rest.DisposeAsync();
        await MovedRest.DisposeAsync();
        if (Directory.Exists(RecordingDirectory))
            Directory.Delete(RecordingDirectory, true);
    }

    /// <summary>The lines recorded so far, waiting up to five seconds for one that contains the text.</summary>
    public async Task<string[]> RecordedLinesWith(string text)
    {
        for (var i = 0; i < 50; i++)
        {
            var lines = Directory.Exists(RecordingDirectory)
                ? Directory.GetFiles(RecordingDirectory, "traffic-*.jsonl").SelectMany(ReadShared).ToArray()
                : [];
            if (lines.Any(l => l.Contains(text)))
                return lines;
            await Task.Delay(100);
        }
        return [];
    }

    private static IEnumerable<string> ReadShared(string path)
    {
        using var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
        return reader.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>A request of a signed-in user ("anna" unless named) in the tenant.</summary>
    public HttpRequestMessage Request(HttpMethod method, string path, HttpContent? content = null, string user = "anna", params string[] roles)
    {
        var request = new HttpRequestMessage(method, path) { Content = content };
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Users.Token(user, roles));
        request.Headers.Add("Tenant-Id", Tenant.ToString());
        return request;
    }

    /// <summary>The job ended where SQL Server's connection opens: the host answers with its error.</summary>
    public static async Task ReachesSqlServer(HttpResponseMessage response)
    {
        var body = await response.Content.ReadAsStringAsync();
        Assert.True(response.StatusCode == HttpStatusCode.InternalServerError && body.Contains("SQL Server"), $"{(int)response.StatusCode} {body}");
    }

    /// <summary>
    /// Sends the query over the legacy protocol and reads frames until its answer comes (the server
    /// sends messages between); texts, if given, gets the text values of every frame read.
    /// </summary>
    public static TzQuery Exchange(NetworkStream stream, TzQuery query, List<string>? texts = null)
    {
        Assert.True(query.Send(stream));
        while (true)
        {
            var answer = new TzQuery();
            Assert.True(answer.Read(stream));
            texts?.AddRange(answer.DS.Tables.Cast<System.Data.DataTable>().SelectMany(t => t.Rows.Cast<System.Data.DataRow>()).SelectMany(r => r.ItemArray).OfType<string>());
            if (answer.CmdGUID == query.CmdGUID)
                return answer;
        }
    }

    /// <summary>The desktop client's login query: a GlobalLogin row.</summary>
    public static TzQuery LoginQuery(string login, string password, bool isSysLogin)
    {
        var query = new TzQuery(TzCommand.Login);
        var row = new TzDataRow(TzTable.GlobalLogin);
        row[TzGlobalLoginFilter.Login].Value = login;
        row[TzGlobalLoginFilter.Password].Value = password;
        row[TzGlobalLoginFilter.IsSysLogin].Value = isSysLogin;
        row[TzGlobalLoginFilter.LoginVersion].Value = TzTypesSettings.LoginVersion.ToString();
        query.DS.Tables.Add(row.ExportToDataTable());
        return query;
    }

    /// <summary>
    /// The users the host is handed (its IAuthenticationService and ICurrentUserAccountService):
    /// "anna" with password "s3cret", tokens signed with a per-host key, two permissions.
    /// </summary>
    public sealed class Accounts : IAuthenticationService, ICurrentUserAccountService
    {
        private readonly SymmetricSecurityKey _key = new(RandomNumberGenerator.GetBytes(32));
        public int AuthenticateCalls;

        public string Token(string userId, params string[] roles) =>
            new JwtSecurityTokenHandler().CreateEncodedJwt(new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, userId), new Claim("app_id", "obbenix-web"),
                    .. roles.Select(r => new Claim(ClaimTypes.Role, r))]),
                Expires = DateTime.UtcNow.AddHours(1),
                SigningCredentials = new SigningCredentials(_key, SecurityAlgorithms.HmacSha256)
            });

        public AuthenticationResult Authenticate(string userId, string password, string appId)
        {
            Interlocked.Increment(ref AuthenticateCalls);
            return userId == "anna" && password == "s3cret"
                ? new SuccessFullAuthenticationResult(Token(userId), DateTime.UtcNow.AddHours(1))
                : new InvalidAuthenticationResult();
        }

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
            Task.FromResult(userId == "anna");

        public Task<IReadOnlyCollection<PermissionKey>> GetPermissionsAsync(string userId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyCollection<PermissionKey>>(userId == "anna"
                ? [PermissionKey.Of("vat.report.return"), PermissionKey.Of("reporting.overview")]
                : []);
    }

    /// <summary>Keeps what the host logs, so background jobs can be followed to their end.</summary>
    public sealed class RecordingLog : ILogger
    {
        public ConcurrentQueue<(string Message, Exception? Error)> Entries { get; } = new();

        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
        public bool IsEnabled(LogLevel logLevel) => true;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter) =>
            Entries.Enqueue((formatter(state, exception), exception));

        public async Task<(string Message, Exception? Error)> WaitFor(Func<(string Message, Exception? Error), bool> match)
        {
            for (var i = 0; i < 300; i++)
            {
                var found = Entries.FirstOrDefault(match);
                if (found.Message is not null)
                    return found;
                await Task.Delay(100);
            }

            throw new TimeoutException("Nothing of that kind was logged.");
        }
    }
}
