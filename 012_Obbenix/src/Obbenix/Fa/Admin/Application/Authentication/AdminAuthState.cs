/*
 * Holds the admin's claims principal and access token as mutable state, which SignIn sets together
 * and SignOut clears together.
 */
using System.Security.Claims;

namespace Obbenix.Fa.Admin.Application.Authentication;

public sealed class AdminAuthState
{
    /// <summary>Admin-scoped claims principal.</summary>
    public ClaimsPrincipal? Principal { get; private set; }

    /// <summary>Admin access token.</summary>
    public string? Token { get; private set; }

    /// <summary>
    /// False if the principal or its identity is null, or if the identity is unauthenticated.
    /// </summary>
    public bool IsAuthenticated => Principal?.Identity?.IsAuthenticated ?? false;

    public void SignIn(ClaimsPrincipal principal, string token)
    {
        Principal = principal;
        Token = token;
    }

    public void SignOut()
    {
        Principal = null;
        Token = null;
    }
}
