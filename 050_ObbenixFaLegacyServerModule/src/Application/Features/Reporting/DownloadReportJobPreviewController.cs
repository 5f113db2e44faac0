/*
 * Handles a GET for the preview of a whole report job. It works like the item preview endpoint but
 * has no item id. The Accept header, the current tenant, the optional print session and the date
 * become a ReportJobPreviewCommand. PreviewService.Preview then runs that command against the
 * request and response.
 */
using Microsoft.AspNetCore.Authorization; using Microsoft.AspNetCore.Mvc; using Obbenix.Fa.LegacyServer.Module.Application.Common; using Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting.Services;
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting;
/// <summary>
/// Downloads a ReportJob preview.
/// </summary>
public class DownloadReportJobPreviewController : ApiControllerBase
{
    [ApiExplorerSettings(GroupName = "Report Jobs")]
    [Authorize]
    [HttpGet("/api/finance/v1/reporting/report-jobs/{reportJobId}/preview/")]
    public async Task<ActionResult> GetPeview(Guid reportJobId, [FromQuery] Guid? printSessionId = null, [FromQuery] DateOnly? date = null, CancellationToken token = default)
    {
        var requestAccept = Request.Headers["Accept"].ToString();
        
        // The item endpoint only differs here, where it builds its own command type.
        return await PreviewService.Preview(Request, Response, Module, new ReportJobPreviewCommand(ExecutionContextAccessor.TenantId, printSessionId, reportJobId, requestAccept, date), token);
    }
}
