/*
 * Exposes a POST endpoint that takes the job and item ids from the route and the description from
 * the body, then sends the command through Module.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class SetReportJobItemDescriptionController : ApiControllerBase
{
    [HttpPost("/api/finance/v1/reporting/report-jobs/{reportJobId}/items/{itemId}/description")]
    public async Task<ActionResult> SetReportJobItemDescription(
        Guid reportJobId,
        Guid itemId,
        [FromBody] LocalizedStringDto description, CancellationToken ct)
    {
        // The tenant comes from ExecutionContext, not from the route or body.
        await Module.Send(new SetReportJobItemDescriptionCommand(ExecutionContext.TenantId, reportJobId, itemId,
            description), ct);

        return Ok();
    }
}
