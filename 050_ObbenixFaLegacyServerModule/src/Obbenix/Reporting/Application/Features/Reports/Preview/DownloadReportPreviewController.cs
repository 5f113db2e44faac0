/*
 * Exposes a POST endpoint that previews one report. It reads the format from the Accept header,
 * substitutes an empty option dictionary when no body is sent, and has PreviewService run the
 * command for the caller's tenant.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting.Services;

namespace Obbenix.Reporting.Application.Features.Reports.Preview;

public class DownloadReportPreviewController : ApiControllerBase
{
    [ApiExplorerSettings(GroupName = "Reports")]
    [Authorize]
    [HttpPost("/api/finance/v1/reporting/reports/{reportId}/preview/")]
    public async Task<ActionResult> GetPeview(Guid reportId, [FromBody] IDictionary<string, object> optionValue = null, [FromQuery] Guid? printSessionId = null, [FromQuery] DateOnly? date = null, CancellationToken token = default)
    {
        var mimeType = Request.Headers["Accept"].ToString();
        // An empty dictionary makes the handler skip the legacy options lookup.
        return await PreviewService.Preview(Request, Response, Module, new ReportPreviewCommand(ExecutionContextAccessor.TenantId, printSessionId, reportId, optionValue ?? new Dictionary<string, object>(), mimeType, date), token);
    }
}
