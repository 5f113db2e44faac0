/*
 * Accepts an uploaded file for a report and passes its content stream, together with the report
 * id, to UpdateReportBodyCommand.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.Reports;

public class UpdateReportBodyControllerController : ApiControllerBase
{
    [ApiExplorerSettings(GroupName = nameof(Localization.Reports))]
    [HttpPost("/api/finance/v1/reporting/reports/{reportId}/body")]
    public async Task<ActionResult> UploadBody(IFormFile formFile, Guid reportId, CancellationToken token)
    {
        // The stream is disposed when the method exits, so the command must finish reading it
        // within the awaited Send.
        using var stream = formFile.OpenReadStream();
        
        await Module.Send(new UpdateReportBodyCommand(reportId, stream), token);
        
        return Ok();
    }
    
}
