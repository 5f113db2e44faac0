/*
 * Accepts an uploaded JSON file and imports the report jobs it contains into the caller's tenant.
 * It returns the list of ids the import command produces.
 */
using Microsoft.AspNetCore.Mvc;

// ReSharper disable once CheckNamespace
namespace Obbenix.Reporting.Application.Features.ReportJobs.ExportImport;

[Authorize(Policy = "AdminOnly")]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class ImportReportJobController : ApiControllerBase
{
    [HttpPost("/api/finance/v1/reporting/report-jobs/import")]
    [ProducesResponseType(typeof(IReadOnlyList<Guid>), StatusCodes.Status200OK)]
    public async Task<ActionResult<IReadOnlyList<Guid>>> Import(IFormFile formFile, CancellationToken token)
    {
        // The upload stream stays open until the command has been awaited, because the stream is
        // disposed only when the method returns.
        await using Stream jsonStream = formFile.OpenReadStream();
        // The target tenant is taken from ExecutionContext, not from the uploaded file.
        IReadOnlyList<Guid> id = await Module.Send(new ImportReportJobCommand(ExecutionContext.TenantId, jsonStream), token);
        return Ok(id);
    }
}
