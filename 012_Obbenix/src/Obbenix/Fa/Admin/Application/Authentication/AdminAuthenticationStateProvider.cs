/*
 * Exposes AdminAuthState to Blazor authorization, reporting the stored principal or an anonymous
 * one. The provider does not watch that state, so changes reach subscribers only when
 * NotifyAuthenticationStateChanged is called.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;

namespace Obbenix.Fa.Admin.Application.Authentication;

public sealed class AdminAuthenticationStateProvider : AuthenticationStateProvider
{
    /// <summary>
    /// Its identity has no authentication type, so IsAuthenticated reports false.
    /// </summary>
    private static readonly ClaimsPrincipal Anonymous = new(new ClaimsIdentity());

    private readonly AdminAuthState _authState;

    public AdminAuthenticationStateProvider(AdminAuthState authState)
    {
        _authState = authState;
    }

    public override Task<AuthenticationState> GetAuthenticationStateAsync()
    {
        return Task.FromResult(new AuthenticationState(_authState.Principal ?? Anonymous));
    }

    public void NotifyAuthenticationStateChanged() =>
        NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
}
