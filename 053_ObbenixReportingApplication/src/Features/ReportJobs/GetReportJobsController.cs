/*
 * Exposes two authorized GET endpoints that list report jobs. Each wraps its query-string filters
 * in a GetReportJobsQuery and returns the list that Module.Send yields. The favorites route sets
 * the favorites flag to true and passes no attachment id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class GetReportJobsController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/report-jobs")]
    [ProducesResponseType(typeof(List<ReportJobDto>), StatusCodes.Status200OK)]
    public async Task<ActionResult<List<ReportJobDto>>> Get(
        [FromQuery] Guid? attachmentId,
        [FromQuery] string? categoryName,
        [FromQuery] string? name,
        CancellationToken ct)
    {
        // Null as the first argument leaves the favorites flag unset, unlike the true sent by the
        // favorites route.
        return await Module.Send<List<ReportJobDto>>(
            new GetReportJobsQuery(null, attachmentId, categoryName, name),
            ct);
    }

    [HttpGet("/api/finance/v1/reporting/report-jobs/favorites")]
    [ProducesResponseType(typeof(List<ReportJobDto>), StatusCodes.Status200OK)]
    public async Task<ActionResult<List<ReportJobDto>>> GetFavorites(
        [FromQuery] string? categoryName,
        [FromQuery] string? name,
        CancellationToken ct)
    {
        // The attachment id is null because this route takes no attachmentId parameter.
        return await Module.Send<List<ReportJobDto>>(
            new GetReportJobsQuery(true, null, categoryName, name),
            ct);
    }
}
