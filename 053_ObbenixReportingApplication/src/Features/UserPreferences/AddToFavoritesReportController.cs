/*
 * Exposes a POST endpoint that adds a report to the caller's favorites. It requires an
 * authenticated user and a tenant context, and it does the work by sending an
 * AddToFavoritesReportCommand. The tenant id comes from the execution context, not from the route.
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
public class AddToFavoritesReportController : ApiControllerBase
{
    private readonly IExecutionContextAccessor _currentUserService;

    public AddToFavoritesReportController(IExecutionContextAccessor currentUserService)
    {
        _currentUserService = currentUserService;
    }

    /// <summary>
    ///     Добавить отчет в наиболее часто используемые
    /// </summary>
    [ApiExplorerSettings(GroupName = "Report Preferences")]
    [HttpPost("/api/finance/v1/reporting/reports/{reportId}/favorites")]
    public async Task<ActionResult> AddToFavoritesReport(Guid reportId, CancellationToken token)
    {
        // Without a tenant context there is no tenant id for the command, so the request ends with
        // 400 and nothing is sent.
        if (!_currentUserService.IsTenantContext)
        {
            return BadRequest(new ErrorResponse<string>("No tenant context"));
        }

        await Module.Send(new AddToFavoritesReportCommand(_currentUserService.TenantId, reportId), token);
        return Ok();
    }
}
