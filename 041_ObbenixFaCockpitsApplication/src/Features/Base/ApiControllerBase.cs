/*
 * Base for API controllers routed by controller name; it resolves the cockpit module from the
 * request's services on each access.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Cockpits.Application.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Features.Base
{
    [ApiController]
    [Route("api/[controller]")]
    public abstract class ApiControllerBase : ControllerBase
    {
        protected ICockpitModule Module => HttpContext.RequestServices.GetRequiredService<ICockpitModule>();
    }
}
