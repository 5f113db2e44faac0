/*
 * Exposes a PUT endpoint that sends the replace-items command, then reads the job back with a
 * second query and returns its Values.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

[ApiExplorerSettings(GroupName = "Report Jobs")]
[Authorize]
public class ReplaceItemsController : ApiControllerBase
{
    [HttpPut("/api/finance/v1/reporting/report-jobs/{reportJobId}/items")]
    public async Task<ActionResult<List<ReportJobDetailDto>>> ReplaceItems(
        Guid reportJobId,
        [FromBody] List<ReplaceItemsDto> items,
        CancellationToken ct)
    {
        // The tenant comes from ExecutionContext rather than the route, and the read-back query
        // runs only after this send completes.
        await Module.Send<Unit>(new ReplaceItemsCommand(ExecutionContext.TenantId, reportJobId, items), ct);

        var response = await Module.Send<ReportJobDetailDto>(new GetReportJobQuery(reportJobId), ct);

        return Ok(response.Values);
    }
}
