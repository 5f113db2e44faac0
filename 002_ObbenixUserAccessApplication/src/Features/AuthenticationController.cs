using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Obbenix.UserAccess.Application.Common;
using Obbenix.UserAccess.Application.Common.Contracts;
using Obbenix.UserAccess.Application.Common.Interfaces;
namespace Obbenix.UserAccess.Application.Features;

/// <summary>
///     Authentication management
/// </summary>
[ApiExplorerSettings(GroupName = "Auth")]
public class AuthenticationController : ApiControllerBase
{
    /// <summary>
    ///     Login by Credentials
    /// </summary>
    /// <param name="request">Login credentials</param>
    /// <param name="cancellationToken">Operation cancellation token</param>
    /// <returns>Access Token</returns>
    [HttpPost("/api/finance/v1/connect/token")]
    [ProducesResponseType(200)]
    [ProducesResponseType(401)]
    public async Task<ActionResult> Login([FromBody] LoginRequest request,
        CancellationToken cancellationToken)
    {
        // A null or missing body becomes empty strings, so the validator rejects it on UserName
        // instead of the handler failing on null.
        var result = await Mediator.Send(
            new AuthenticateCommand(request?.UserName ?? string.Empty, request?.Password ?? string.Empty, request?.AppId ?? string.Empty),
            cancellationToken);
        // Only the two known result types map to a response; any other LoginResult subtype throws
        // and surfaces as a server error rather than a silent success.
        return result switch
        {
            SuccessfulLoginResult r => Ok(new { r.AccessToken, r.UserName }),
            FailedLoginResult r => Unauthorized(new { error = "invalid_grant", error_description = r.ErrorMessage }),
            _ => throw new InvalidOperationException("Unexpected login result type")
        };
    }
    /// <summary>
    ///     Login request
    /// </summary>
    /// <param name="UserName">User name</param>
    /// <param name="Password">Password</param>
    /// <param name="AppId">Application id</param>
    public record LoginRequest(string UserName, string Password, string AppId);

    /// <summary>
    ///     Authenticate user command
    /// </summary>
    public record AuthenticateCommand(string UserName, string Password, string AppId) : CommandBase<LoginResult>;

    /// <summary>
    ///     Authenticate user validator command
    /// </summary>
    public sealed class AuthenticateCommandValidator : AbstractValidator<AuthenticateCommand>
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public AuthenticateCommandValidator()
        {
            // Only UserName is checked here; an empty Password or AppId still reaches the
            // authentication service.
            RuleFor(v => v.UserName).NotEmpty().WithMessage("UserName is requiered");
        }
    }

    /// <summary>
    ///     Authenticate user command handler
    /// </summary>
    internal sealed class AuthenticateCommandHandler(
        IAuthenticationService authenticationService) : IRequestHandler<AuthenticateCommand, LoginResult>
    {
        /// <summary>
        ///     Command handler
        /// </summary>
        /// <param name="request">Command</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task</returns>
        public Task<LoginResult> Handle(AuthenticateCommand request, CancellationToken cancellationToken)
        {
            // The call is synchronous, so the cancellation token is not passed on and does not
            // stop an authentication already in progress.
            var result =
                authenticationService.Authenticate(request.UserName, request.Password, request.AppId);

            // Every invalid case gets the same message, so the response does not tell whether the
            // user name or the password was wrong.
            LoginResult loginResult = result switch
            {
                SuccessFullAuthenticationResult r => new SuccessfulLoginResult(r.Token, r.ExpirationDate, request.UserName),
                InvalidAuthenticationResult => new FailedLoginResult("User name or password is invalid"),
                _ => throw new InvalidOperationException("Unexpected authentication result type")
            };

            // The work is already done synchronously, so the result is wrapped in a completed task
            // instead of awaiting anything.
            return Task.FromResult(loginResult);
        }
    }

    /// <summary>
    ///     Login result
    /// </summary>
    public abstract record LoginResult(bool Success);

    /// <summary>
    ///     Successful login result
    /// </summary>
    public record SuccessfulLoginResult(string AccessToken, DateTime ExpiresIn, string UserName)
        : LoginResult(true);

    /// <summary>
    ///     Failed login result
    /// </summary>
    public record FailedLoginResult(string ErrorMessage) : LoginResult(false);
}
