/*
 * Exposes a POST endpoint that previews one attachment. It takes the format from the Accept
 * header, uses an empty option dictionary when no body is sent, and lets PreviewService run the
 * command for the caller's tenant.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting.Services;

namespace Obbenix.Reporting.Application.Features.Reports.Preview;

public class DownloadAttachmentPreviewController : ApiControllerBase
{
    [ApiExplorerSettings(GroupName = "Attachments")]
    [Authorize]
    [HttpPost("/api/finance/v1/reporting/attachments/{attachmentId}/preview/")]
    public async Task<ActionResult> GetPeview(Guid attachmentId, [FromBody] IDictionary<string, object> optionValue = null, [FromQuery] Guid? printSessionId = null, [FromQuery] DateOnly? date = null, CancellationToken token = default)
    {
        // The whole Accept value is passed on, so several listed types arrive as one comma-joined
        // string.
        var mimeType = Request.Headers["Accept"].ToString();
        return await PreviewService.Preview(Request, Response, Module, new AttachmentPreviewCommand(ExecutionContextAccessor.TenantId, printSessionId, attachmentId, optionValue ?? new Dictionary<string, object>(), mimeType, date), token);
    }
}
