/*
 * Exposes a POST endpoint that reads the item order list from the request body and sends it to the
 * module as a SetReportJobItemsOrderCommand. It answers 200 OK once the send completes.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
namespace Obbenix.Reporting.Application.Features.ReportJobs;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class SetReportJobItemsOrderController : ApiControllerBase
{
    [HttpPost("/api/finance/v1/reporting/report-jobs/{reportJobId}/items/order")]
    public async Task<ActionResult> SetReportJobItems(
    Guid reportJobId,
    [FromBody] List<ReportJobItemsOrderDto> items,
    CancellationToken ct)
    {
        // The tenant id comes from ExecutionContext, not from the route or the body.
        await Module.Send(
            new SetReportJobItemsOrderCommand(ExecutionContext.TenantId, reportJobId, items),
            ct);

        return Ok();
    }
}
