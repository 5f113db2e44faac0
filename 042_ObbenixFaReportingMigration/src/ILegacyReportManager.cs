/*
 * Asynchronous, cancellable lookups for legacy report data: every report from one database by its
 * id, plus one tenant's report jobs and report options.
 */
namespace Obbenix.Fa.Reporting.Migration;

public interface ILegacyReportManager
{
    Task<DbReportInfo> GetReportsFromDb(string dbId, CancellationToken cancellationToken);
    Task<IReadOnlyList<ReportJob>> GetTenantReportJobs(Guid tenantId, CancellationToken cancellationToken);
    Task<IReadOnlyList<ReportOption>> GetTenantReportOptions(Guid tenantId, CancellationToken cancellationToken);
}
