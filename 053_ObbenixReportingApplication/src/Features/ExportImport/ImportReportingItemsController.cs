/*
 * Takes an uploaded reporting export as an admin-only POST, buffers it in memory, asks a detection
 * query which format the JSON holds and sends the matching import command through the module.
 * Standard reports and unknown formats reach the default branch and raise an error.
 */
namespace Obbenix.Reporting.Application.Features.ExportImport;

[ApiExplorerSettings(GroupName = "Reports")]
public class ImportReportingItemsController : ApiControllerBase
{
    [HttpPost("/api/finance/v1/reporting/import")]
    [Authorize(Policy = "AdminOnly")]
    [ProducesResponseType(typeof(ImportReportingItemsResult), StatusCodes.Status200OK)]
    public async Task<ActionResult<ImportReportingItemsResult>> Import(IFormFile formFile, CancellationToken token)
    {
        using var stream = new MemoryStream();
        await formFile.CopyToAsync(stream, token);

        // The upload is kept as a byte array so each send below gets its own fresh MemoryStream at
        // position zero, since reading a stream moves its position.
        var bytes = stream.ToArray();

        var detection = await Module.Send(new DetectImportSourceQuery(new MemoryStream(bytes)), token);

        int importedCount;
        switch (detection.Source)
        {
            case ImportSource.CustomReports:
                await Module.Send(new ImportCustomReportsCommand(new MemoryStream(bytes)), token);
                importedCount = detection.ItemCount;
                break;

            case ImportSource.Attachments:
                await Module.Send(new ImportAttachmentsCommand(new MemoryStream(bytes)), token);
                importedCount = detection.ItemCount;
                break;

            // Only report jobs take their count from the import result; the other branches report
            // the count that detection read from the JSON array.
            case ImportSource.ReportJobs:
                importedCount = (await Module.Send(
                    new ReportJobs.ExportImport.ImportReportJobCommand(
                        ExecutionContext.TenantId,
                        new MemoryStream(bytes)),
                    token)).Count;
                break;

            default:
                throw new ObbenixBaseException("The uploaded file did not match any known reporting import format.");
        }

        return Ok(new ImportReportingItemsResult(detection.Source, importedCount));
    }
}
