/*
 * Reads a bearer token from the Authorization header and passes it to the authentication service
 * for verification. If the result is successful and carries a principal, that principal becomes
 * the request's user before the request moves on. Any exception in this step is logged and
 * swallowed, so the next delegate is always invoked whether or not a user was set.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Obbenix.UserAccess.Application.Common.Interfaces;

namespace Obbenix.UserAccess.Application;

internal class JwtMiddleware
{
    private readonly RequestDelegate _next;
    private readonly IAuthenticationService _authorizationService;
    private readonly ILogger _logger;

    public JwtMiddleware(RequestDelegate next, IAuthenticationService authorizationService
        , ILogger logger)
    {
        _next = next;
        _authorizationService = authorizationService;
        _logger = logger;
    }

    public async Task Invoke(HttpContext context)
    {
        try
        {
            var authorizationHeader = context.Request.Headers["Authorization"].FirstOrDefault();
            // The prefix check is case-sensitive and needs the trailing space, so "bearer abc"
            // leaves the user unchanged.
            if (!string.IsNullOrWhiteSpace(authorizationHeader) && authorizationHeader.StartsWith("Bearer "))
            {
                // For example, "Bearer abc" yields "abc".
                var token = authorizationHeader["Bearer ".Length..];
                var verifyResult = _authorizationService.VerifyToken(token);
                if (verifyResult is SuccessFullValidateTokenResult successFullResult && successFullResult.ClaimsPrincipal is not null)
                {
                    context.User = successFullResult.ClaimsPrincipal;
                }
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "JwtMiddleware error");
            Console.WriteLine("JwtMiddleware error: " + ex.Message);
        }

        await _next(context);
    }
}
