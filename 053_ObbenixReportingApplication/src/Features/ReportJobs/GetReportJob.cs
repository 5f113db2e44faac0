/*
 * Serves one report job's details over HTTP: the controller turns the route id into a
 * GetReportJobQuery, sends it through Module and returns the result as the response.
 */
namespace Obbenix.Reporting.Application.Features.ReportJobs;

using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

/// <summary>
/// Besides the controller's Authorize attribute, the query itself requires the open permission.
/// </summary>
[RequirePermission("reporting.reportjobs.open")]
public record GetReportJobQuery(Guid ReportJobId) : QueryBase<ReportJobDetailDto>;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class GetReportJobController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/report-jobs/{reportJobId}")]
    [ProducesResponseType(200, Type = typeof(ReportJobDetailDto))]
    public async Task<ActionResult<ReportJobDetailDto>> Get(Guid reportJobId, CancellationToken ct)
        => await Module.Send(new GetReportJobQuery(reportJobId), ct);
}
