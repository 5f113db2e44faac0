using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text.Json;
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.IdentityModel.Tokens;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.UserAccess.Application;
using Obbenix.UserAccess.Application.Common.Interfaces;
using static Obbenix.UserAccess.Application.Features.AuthenticationController;

namespace UnitTests.UserAccessTenants;

/// <summary>
/// The module hosted as the host (034) wires it: AddUserAccess, its controllers, UseUserAccess.
/// </summary>
public sealed class UserAccessTests : IAsyncLifetime
{
    /// <summary>
    /// Handed in as the host does: one user "anna" whose tokens are signed with a per-instance key.
    /// </summary>
    private sealed class Accounts : IAuthenticationService, ICurrentUserAccountService
    {
        private readonly SymmetricSecurityKey _key = new(RandomNumberGenerator.GetBytes(32));
        public int AuthenticateCalls;

        public AuthenticationResult Authenticate(string userId, string password, string appId)
        {
            AuthenticateCalls++;
            if (userId != "anna" || password != "s3cret")
                return new InvalidAuthenticationResult();
            var expires = DateTime.UtcNow.AddHours(1);
            var token = new JwtSecurityTokenHandler().CreateEncodedJwt(new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, userId), new Claim("app_id", appId)]),
                Expires = expires,
                SigningCredentials = new SigningCredentials(_key, SecurityAlgorithms.HmacSha256)
            });
            return new SuccessFullAuthenticationResult(token, expires);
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
            Task.FromResult(false);

        public Task<IReadOnlyCollection<PermissionKey>> GetPermissionsAsync(string userId, CancellationToken cancellationToken) =>
            Task.FromResult<IReadOnlyCollection<PermissionKey>>(userId == "anna"
                ? [PermissionKey.Of("vat.report.return"), PermissionKey.Of("reporting.overview")]
                : []);
    }

    /// <summary>
    /// Reads the user from the request, as the host's execution context accessor does.
    /// </summary>
    private sealed class RequestUser(IHttpContextAccessor http) : IExecutionContextAccessor
    {
        public string UserId => http.HttpContext?.User.FindFirstValue(ClaimTypes.NameIdentifier)!;
        public string AppId => "";
        public Guid TenantId => Guid.Empty;
        public string[] Roles => [];
        public bool IsTenantContext => false;
        public string LocalizationLanguageName => "de";
    }

    private readonly Accounts _accounts = new();
    private WebApplication _app = null!;
    private HttpClient _client = null!;

    public async Task InitializeAsync()
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseTestServer();
        builder.Services.AddUserAccess(() => _accounts, () => _accounts, NullLogger.Instance);
        builder.Services.AddHttpContextAccessor();
        builder.Services.AddSingleton<IExecutionContextAccessor, RequestUser>();
        builder.Services.AddControllers().AddUserAccessControllers();
        _app = builder.Build();
        _app.UseRouting();
        _app.UseUserAccess();
        _app.MapControllers();
        await _app.StartAsync();
        _client = _app.GetTestClient();
    }

    public async Task DisposeAsync() => await _app.DisposeAsync();

    private Task<HttpResponseMessage> Login(string userName, string password) =>
        _client.PostAsJsonAsync("/api/finance/v1/connect/token", new { userName, password, appId = "obbenix-web" });

    private Task<HttpResponseMessage> GetPermissions(string? token)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, "/api/finance/v1/user-access/me/permissions");
        if (token != null)
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return _client.SendAsync(request);
    }

    [Fact]
    public async Task Token_is_issued_for_good_credentials_and_refused_for_bad_ones()
    {
        var good = await Login("anna", "s3cret");
        Assert.Equal(HttpStatusCode.OK, good.StatusCode);
        var body = await good.Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal("anna", body.GetProperty("userName").GetString());
        Assert.False(string.IsNullOrEmpty(body.GetProperty("accessToken").GetString()));

        var bad = await Login("anna", "wrong");
        Assert.Equal(HttpStatusCode.Unauthorized, bad.StatusCode);
        var error = await bad.Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal("invalid_grant", error.GetProperty("error").GetString());
    }

    [Fact]
    public async Task Empty_user_name_is_rejected_before_authentication()
    {
        var mediator = _app.Services.CreateScope().ServiceProvider.GetRequiredService<IMediator>();

        await Assert.ThrowsAsync<ValidationException>(() => mediator.Send(new AuthenticateCommand("", "s3cret", "obbenix-web")));
        Assert.Equal(0, _accounts.AuthenticateCalls);
    }

    [Fact]
    public async Task Permissions_are_read_for_the_user_of_the_token()
    {
        var login = await (await Login("anna", "s3cret")).Content.ReadFromJsonAsync<JsonElement>();

        var response = await GetPermissions(login.GetProperty("accessToken").GetString());

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var body = await response.Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal("anna", body.GetProperty("userId").GetString());
        Assert.Equal(["reporting.overview", "vat.report.return"],
            body.GetProperty("permissions").EnumerateArray().Select(p => p.GetString()));
    }

    [Fact]
    public async Task Permissions_are_refused_without_a_valid_token()
    {
        var login = await (await Login("anna", "s3cret")).Content.ReadFromJsonAsync<JsonElement>();
        var token = login.GetProperty("accessToken").GetString()!;
        var tampered = token[..^2] + (token[^2] == 'A' ? "BB" : "AA");

        Assert.Equal(HttpStatusCode.Unauthorized, (await GetPermissions(null)).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await GetPermissions(tampered)).StatusCode);
    }
}
