using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Security.Claims;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Admin.Application.Authentication;
using Obbenix.Fa.Admin.Application.Components.Pages;

namespace UnitTests.Admin;

/// <summary>
/// The sign-in form in a circuit with the services AddAdminModule registers: it trades the entered
/// credentials for a token at the modules API and signs in only a holder of the Administrator role.
/// </summary>
public class AdminLoginTests
{
    /// <summary>
    /// The token is unsigned and carries only a role claim. Sign-in is expected to read the role
    /// from it without checking a signature.
    /// </summary>
    private static string TokenWithRole(string role) =>
        new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(claims: [new Claim("role", role)]));

    private static async Task<IRenderedComponent<Login>> SignIn(BunitContext circuit, string user, string password)
    {
        var login = circuit.Render<Login>();
        // Inputs are used by their order in the form: user name first, then password.
        var inputs = login.FindAll("input");
        await inputs[0].ChangeAsync(new ChangeEventArgs { Value = user });
        await inputs[1].ChangeAsync(new ChangeEventArgs { Value = password });
        await login.Find("form").SubmitAsync();
        return login;
    }

    [Fact]
    public async Task An_administrator_is_signed_in_and_sent_to_the_dashboard()
    {
        var token = TokenWithRole("Administrator");
        using var api = new LoopbackApi(_ => (HttpStatusCode.OK, $$"""{"access_token":"{{token}}"}"""));
        await using var circuit = AdminCircuit.Create(api);

        await SignIn(circuit, "admin", "secret");

        var request = Assert.Single(api.Requests);
        // The token request itself carries no Authorization header.
        Assert.Equal(("POST", "/api/finance/v1/connect/token", null), (request.Method, request.PathAndQuery, request.Authorization));
        Assert.Contains("\"admin\"", request.Body);
        Assert.Contains("\"secret\"", request.Body);
        var state = circuit.Services.GetRequiredService<AdminAuthState>();
        Assert.Equal(token, state.Token);
        var user = (await circuit.Services.GetRequiredService<AuthenticationStateProvider>().GetAuthenticationStateAsync()).User;
        Assert.True(user.Identity!.IsAuthenticated);
        Assert.Equal("admin", user.Identity.Name);
        Assert.True(user.IsInRole("Administrator"));
        Assert.Equal("http://localhost/admin", circuit.Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task An_account_without_the_administrator_role_or_with_wrong_credentials_is_refused()
    {
        var token = TokenWithRole("Accountant");
        // The password decides the answer: "wrong" gets 401, and anything else gets a token for a
        // non-administrator role.
        using var api = new LoopbackApi(request => request.Body.Contains("\"wrong\"")
            ? (HttpStatusCode.Unauthorized, "")
            : (HttpStatusCode.OK, $$"""{"access_token":"{{token}}"}"""));

        // Each case gets a fresh circuit, so no sign-in state from the other case carries over.
        foreach (var (password, message) in new[] { ("secret", "This account is not authorized to use the administration UI."), ("wrong", "Invalid credentials.") })
        {
            await using var circuit = AdminCircuit.Create(api);
            var login = await SignIn(circuit, "clerk", password);

            Assert.Contains(message, login.Markup);
            Assert.Null(circuit.Services.GetRequiredService<AdminAuthState>().Token);
            // A refused sign-in leaves navigation at the root.
            Assert.Equal("http://localhost/", circuit.Services.GetRequiredService<NavigationManager>().Uri);
        }
    }
}
