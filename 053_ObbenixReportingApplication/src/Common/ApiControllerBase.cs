using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Common;

/// <summary>
/// Base controller for all API endpoints in this application.
/// </summary>
/// <remarks>
/// <para>
/// All endpoints are exposed under "api/[controller]".
/// </para>
/// </remarks>
[ApiController]
[Route("api/[controller]")]
public abstract class ApiControllerBase : ControllerBase
{
    /// <summary>
    /// Resolved from the request's service provider on each access, so it is only usable while an
    /// HttpContext is set.
    /// </summary>
    protected IReportingModule Module => HttpContext.RequestServices.GetRequiredService<IReportingModule>();

    protected IExecutionContextAccessor ExecutionContext =>
        HttpContext.RequestServices.GetRequiredService<IExecutionContextAccessor>();
}
