/*
 * Serves two admin-only GET endpoints that export report jobs as a JSON stream: one for the
 * current tenant and one across every registered tenant. Both send an ExportAllReportJobsQuery and
 * differ only in its AllTenants flag.
 */
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Reporting.Application.Common.Helpers;

namespace Obbenix.Reporting.Application.Features.ReportJobs.ExportImport;

[Authorize(Policy = "AdminOnly")]
[ApiExplorerSettings(GroupName = "Report Jobs")]
public class ExportAllReportJobsController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/report-jobs/export")]
    [ProducesResponseType(typeof(AllReportJobsExportDto), StatusCodes.Status200OK)]
    public async Task<IResult> ExportAllForTenant(CancellationToken token)
    {
        // With AllTenants false, the handler reads only the caller's tenant database.
        AllReportJobsExportDto result = await Module.Send(new ExportAllReportJobsQuery(AllTenants: false), token);
        return MigrationExportResult.ToJsonStream(result, token);
    }

    [Authorize(Policy = "AdminOnly")]
    [HttpGet("/api/finance/v1/reporting/report-jobs/export/all")]
    [ProducesResponseType(typeof(AllReportJobsExportDto), StatusCodes.Status200OK)]
    public async Task<IResult> ExportAll(CancellationToken token)
    {
        // With AllTenants true, every registered tenant database is queried and the results are
        // merged into one document.
        AllReportJobsExportDto result = await Module.Send(new ExportAllReportJobsQuery(AllTenants: true), token);
        return MigrationExportResult.ToJsonStream(result, token);
    }
}
