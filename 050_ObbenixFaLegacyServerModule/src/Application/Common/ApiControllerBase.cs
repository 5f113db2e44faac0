using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Common;

/// <summary>
/// Base controller of the module's endpoints; each service is resolved from the request's
/// services on access, so it is usable only while an HttpContext is set.
/// </summary>
[ApiController]
[Route("api/[controller]")]
public abstract class ApiControllerBase : ControllerBase
{
    protected ILegacyServerModule Module => HttpContext.RequestServices.GetRequiredService<ILegacyServerModule>();

    protected IExecutionContextAccessor ExecutionContextAccessor =>
        HttpContext.RequestServices.GetRequiredService<IExecutionContextAccessor>();

    /// <summary>
    /// The host's queue of work that belongs to no tenant yet (a tenant being imported).
    /// </summary>
    protected IGlobalWorkQueue GlobalWorkQueue => HttpContext.RequestServices.GetRequiredService<IGlobalWorkQueue>();
}
