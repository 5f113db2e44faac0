/*
 * Base class for API controllers routed at api/[controller]. Each read of Module resolves
 * IVatModule from the current request's service provider.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Vats.Application.Application.Interfaces;

namespace Obbenix.Fa.Modules.Balances.Application.Common;

[ApiController]
[Route("api/[controller]")]
public abstract class ApiControllerBase : ControllerBase
{
    /// <summary>
    /// GetRequiredService throws when IVatModule is not registered.
    /// </summary>
    protected IVatModule Module => HttpContext.RequestServices.GetRequiredService<IVatModule>();
}
