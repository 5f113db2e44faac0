using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Authorization.Policy;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Obbenix.UserAccess.Application.Behaviuor;

/// <summary>
/// Logs refused requests, then lets the default handler answer them (401 or 403).
/// </summary>
public class LoggingAuthorizationMiddlewareResultHandler(ILogger logger) : IAuthorizationMiddlewareResultHandler
{
    /// <summary>
    /// One default handler is kept and reused; this class only adds the log line.
    /// </summary>
    private readonly AuthorizationMiddlewareResultHandler _defaultHandler = new();

    public Task HandleAsync(RequestDelegate next, HttpContext context, AuthorizationPolicy policy, PolicyAuthorizationResult authorizeResult)
    {
        if (!authorizeResult.Succeeded)
        {
            logger.LogWarning("Authorization {Result} for {Method} {Path} (user '{User}')",
                authorizeResult.Forbidden ? "forbidden" : "challenged",
                context.Request.Method, context.Request.Path, context.User.Identity?.Name);
        }

        // Always delegates, so the answer (challenge, forbid or calling next) is the same as
        // without logging.
        return _defaultHandler.HandleAsync(next, context, policy, authorizeResult);
    }
}
