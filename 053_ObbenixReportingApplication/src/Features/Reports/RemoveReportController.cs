/*
 * Maps HTTP DELETE on the report route to a RemoveReportCommand sent through Module, and returns
 * 200 OK once the command completes; any exception from the handler propagates.
 */
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Reports;

public class RemoveReportController : ApiControllerBase
{
    /// <summary>
    /// Remove representation of data
    /// </summary>
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpDelete("/api/finance/v1/reporting/reports/{reportId}")]
    public async Task<ActionResult> Delete(Guid reportId, CancellationToken token)
    {
        await Module.Send(new RemoveReportCommand(reportId), token);
        return Ok();
    }
}
