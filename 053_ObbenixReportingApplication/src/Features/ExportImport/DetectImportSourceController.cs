/*
 * Takes an uploaded file on an admin-only endpoint, wraps its stream in a DetectImportSourceQuery
 * and returns the detection result.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.ExportImport;

public class DetectImportSourceController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpPost("/api/finance/v1/reporting/import/detect")]
    [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(ImportSourceDetectionResult))]
    public async Task<ActionResult<ImportSourceDetectionResult>> Detect(IFormFile formFile, CancellationToken token)
    {
        // The stream is disposed when Detect returns, so detection must finish reading it before
        // the awaited Send completes.
        using var stream = formFile.OpenReadStream();
        var result = await Module.Send(new DetectImportSourceQuery(stream), token);
        return Ok(result);
    }
}
