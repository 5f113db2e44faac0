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

    /// <summary>
    /// Sends a command through the module.
    /// </summary>
    protected Task<TResult> Send<TResult>(ICommand<TResult> command, CancellationToken cancellationToken) =>
        Module.Send(command, cancellationToken);

    /// <summary>
    /// Sends a query through the module.
    /// </summary>
    protected Task<TResult> Send<TResult>(IQuery<TResult> query, CancellationToken cancellationToken) =>
        Module.Send(query, cancellationToken);
}
