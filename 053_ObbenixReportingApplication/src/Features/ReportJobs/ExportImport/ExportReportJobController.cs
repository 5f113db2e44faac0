/*
 * Exposes an admin-only GET endpoint that exports a single report job. It returns the same JSON
 * envelope as the bulk export.
 */
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Reporting.Application.Common.Helpers;

// ReSharper disable once CheckNamespace
namespace Obbenix.Reporting.Application.Features.ReportJobs.ExportImport;

[Authorize(Policy = "AdminOnly")]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class ExportReportJobController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/report-jobs/{reportJobId}/export")]
    [ProducesResponseType(typeof(AllReportJobsExportDto), StatusCodes.Status200OK)]
    public async Task<IResult> Export(Guid reportJobId, CancellationToken token)
    {
        ReportJobExportDto dto = await Module.Send(new ExportReportJobQuery(reportJobId), token);
        // The single job is wrapped in a one-item AllReportJobsExportDto, so a single export and a
        // bulk export share one file format.
        AllReportJobsExportDto result = new([dto], Utils.GetFileVersion());
        return MigrationExportResult.ToJsonStream(result, token);
    }
}
