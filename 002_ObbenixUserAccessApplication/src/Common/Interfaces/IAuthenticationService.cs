using System.Security.Claims;

namespace Obbenix.UserAccess.Application.Common.Interfaces;

/// <summary>
/// Checks credentials, issues access tokens and verifies them. The host hands in the
/// implementation (the legacy server's user accounts).
/// </summary>
public interface IAuthenticationService
{
    AuthenticationResult Authenticate(string userId, string password, string appId);

    ValidateTokenResult VerifyToken(string accessToken);
}

public abstract record AuthenticationResult;

/// <summary>
/// Credentials accepted: the issued token and when it expires (UTC).
/// </summary>
public record SuccessFullAuthenticationResult(string Token, DateTime ExpirationDate) : AuthenticationResult;

public record InvalidAuthenticationResult : AuthenticationResult;

public abstract record ValidateTokenResult;

/// <summary>
/// Token accepted: the user it was issued for.
/// </summary>
public record SuccessFullValidateTokenResult(ClaimsPrincipal? ClaimsPrincipal) : ValidateTokenResult;

public record InvalidValidateTokenResult : ValidateTokenResult;
