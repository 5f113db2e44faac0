/*
 * Handles a GET for the preview of one item inside a report job. It reads the caller's Accept
 * header as the wanted file type. It packs the tenant, the optional print session, the job and
 * item ids, that type and the optional date into a ReportJobItemPreviewCommand. It then hands the
 * command, with the raw request and response, to PreviewService.Preview.
 */
using Microsoft.AspNetCore.Authorization; using Microsoft.AspNetCore.Mvc; using Obbenix.Fa.LegacyServer.Module.Application.Common; using Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting.Services;
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting;
/// <summary>
/// Downloads a ReportJobItem preview.
/// </summary>
public class DownloadReportJobItemPreviewController : ApiControllerBase
{
    [ApiExplorerSettings(GroupName = "Report Jobs")]
    [Authorize]
    [HttpGet("/api/finance/v1/reporting/report-jobs/{reportJobId}/items/{itemId}/preview/")]
    public async Task<ActionResult> GetPeview(Guid reportJobId, Guid itemId, [FromQuery] Guid? printSessionId = null, [FromQuery] DateOnly? date = null, CancellationToken token = default)
    {
        // StringValues.ToString joins several Accept values with commas. The whole string is
        // passed on as the command's MimeType.
        var requestAccept = Request.Headers["Accept"].ToString();
        
        // The tenant comes from the execution context, not from the route, so a caller cannot pick
        // another tenant through the URL.
        return await PreviewService.Preview(Request, Response, Module, new ReportJobItemPreviewCommand(ExecutionContextAccessor.TenantId, printSessionId, reportJobId, itemId, requestAccept, date), token);
    }
}
