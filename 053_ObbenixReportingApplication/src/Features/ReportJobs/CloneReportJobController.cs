/*
 * Exposes an admin-only POST endpoint that sends a clone command and then returns the report job
 * read back through a query.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

public class CloneReportJobController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Report Jobs")]
    [HttpPost("/api/finance/v1/reporting/report-jobs/{reportJobId}/clone")]
    public async Task<ActionResult<ReportJobDetailDto>> Clone( Guid reportJobId, [FromBody] CloneReportJobDto cloneReportJobDto,
        CancellationToken token)
    {
        await Module.Send(new CloneReportJobCommand(ExecutionContext.TenantId, reportJobId, cloneReportJobDto.CloneReportJobId), token);

        // Runs only after the command completes, so the returned details come from the job whose
        // id is in the body.
        return await Module.Send(new GetReportJobQuery(cloneReportJobDto.CloneReportJobId), token);
    }
}
