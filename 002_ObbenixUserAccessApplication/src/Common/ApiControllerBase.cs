using MediatR;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;

namespace Obbenix.UserAccess.Application.Common;
/// <summary>
/// Represents a base class for API controllers that require access to the mediator for request handling.
/// </summary>
/// <remarks>Controllers inheriting from this class can use the Mediator property to send and receive requests
/// via the mediator pattern. This promotes decoupled and testable API logic. This class is intended for use as a
/// foundation for building ASP.NET Core API controllers that follow mediator-based architectural patterns.</remarks>
[ApiController]
[Route("api/[controller]")]
public abstract class ApiControllerBase : ControllerBase
{
    /// <summary>
    /// The mediator is resolved per request from the request's service provider, so it is only
    /// usable while HttpContext is set and the controller needs no constructor injection.
    /// </summary>
    protected IMediator Mediator => HttpContext.RequestServices.GetRequiredService<IMediator>();
}
