using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using UnitTests.ModulesServer;

namespace UnitTests.UserAccessTenants;

/// <summary>
/// The user access module's login and permissions, sent to the modules server (034) that joins it
/// with the users it is handed: "anna" with the password "s3cret".
/// </summary>
[Collection(ModulesHost.Collection)]
public sealed class UserAccessTests(ModulesHost host)
{
    /// <summary>
    /// The appId is fixed, so every test logs in as the same web application.
    /// </summary>
    private Task<HttpResponseMessage> Login(string userName, string password) =>
        host.Client.PostAsJsonAsync("/api/finance/v1/connect/token", new { userName, password, appId = "obbenix-web" });

    private Task<HttpResponseMessage> GetPermissions(string? token)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, "/api/finance/v1/user-access/me/permissions");
        // Without a token the request carries no Authorization header at all, which is a different
        // case from an empty or broken bearer token.
        if (token != null)
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return host.Client.SendAsync(request);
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
        // Read before the call and compared after it, because the host and its call count are
        // shared by every test in the collection.
        var calls = host.Users.AuthenticateCalls;

        var response = await Login("", "s3cret");

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Equal(calls, host.Users.AuthenticateCalls);
    }

    [Fact]
    public async Task Permissions_are_read_for_the_user_of_the_token()
    {
        var login = await (await Login("anna", "s3cret")).Content.ReadFromJsonAsync<JsonElement>();

        var response = await GetPermissions(login.GetProperty("accessToken").GetString());

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var body = await response.Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal("anna", body.GetProperty("userId").GetString());
        // Assert.Equal compares the two sequences in order, so the permissions must come back in
        // this order.
        Assert.Equal(["reporting.overview", "vat.report.return"],
            body.GetProperty("permissions").EnumerateArray().Select(p => p.GetString()));
    }

    [Fact]
    public async Task Permissions_are_refused_without_a_valid_token()
    {
        var login = await (await Login("anna", "s3cret")).Content.ReadFromJsonAsync<JsonElement>();
        var token = login.GetProperty("accessToken").GetString()!;
        // Swaps the last two characters for a pair that surely differs, so the token is changed
        // but keeps its length. For example, a token ending in "A9" ends in "BB", and any other
        // ending becomes "AA".
        var tampered = token[..^2] + (token[^2] == 'A' ? "BB" : "AA");

        Assert.Equal(HttpStatusCode.Unauthorized, (await GetPermissions(null)).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await GetPermissions(tampered)).StatusCode);
    }
}
