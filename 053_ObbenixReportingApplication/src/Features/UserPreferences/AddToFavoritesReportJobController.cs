/*
 * Exposes a POST endpoint that adds a report job to the caller's favorites. It requires an
 * authenticated user and a tenant context, and it sends an AddToFavoritesReportJobCommand. The
 * tenant id in that command comes from the execution context, while the report job id comes from
 * the route.
 */
using System;
using System.Threading.Tasks;

using MediatR;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.UserPreferences;

[Authorize]
public class AddToFavoritesReportJobController : ApiControllerBase
{
    private readonly IExecutionContextAccessor _currentUserService;

    public AddToFavoritesReportJobController(IExecutionContextAccessor currentUserService)
    {
        _currentUserService = currentUserService;
    }

    /// <summary>
    ///     Добавить задание отчета в наиболее часто используемые
    /// </summary>
    [ApiExplorerSettings(GroupName = "Report Jobs Preferences")]
    [HttpPost("/api/finance/v1/reporting/report-jobs/{reportJobId}/favorites")]
    public async Task<ActionResult> AddToFavoritesReportJob(Guid reportJobId, CancellationToken token)
    {
        // Without a tenant context there is no tenant id to send, so the request ends with 400
        // before any command is dispatched.
        if (!_currentUserService.IsTenantContext)
        {
            return BadRequest(new ErrorResponse<string>("No tenant context"));
        }

        await Module.Send(new AddToFavoritesReportJobCommand(_currentUserService.TenantId, reportJobId), token);
        return Ok();
    }
}
