/*
 * Serves the POST endpoint that creates a report job and returns its details. It sends a create
 * command for the current tenant, then sends a query with the same id and returns that result.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class CreateReportJobController : ApiControllerBase
{
    /// <summary>
    /// Creates a report job.
    /// </summary>
    /// <remarks>
    /// Sample request:
    ///
    ///     POST /api/finance/v1/reporting/report-jobs
    ///     {
    ///        "title": "Title of report job"
    ///     }
    /// </remarks>
    [HttpPost("/api/finance/v1/reporting/report-jobs")]
    public async Task<ActionResult<ReportJobDetailDto>> CreateReportJob([FromBody] CreateReportJobDto dto, CancellationToken ct)
    {
        // The new job's id comes from the client's body rather than from the command, so the
        // follow-up query can find the job by it.
        await Module.Send(
            new CreateReportJobCommand(
                ExecutionContext.TenantId,
                dto.Id,
                dto.Title,
                dto.SubTitle,
                dto.Description,
                dto.Category
                ), ct);

        // The response comes from a separate read after the create, not from the create command.
        var reportJobDto = await Module.Send(new GetReportJobQuery(dto.Id), ct);

        return Ok(reportJobDto);
    }
}
