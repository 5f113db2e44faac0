/*
 * Builds an export document of report jobs for the current tenant, or for every registered tenant.
 * For each tenant database it reads the job ids stored under that tenant's internal id. It passes
 * each id with the open connection and the master connection string to ReportJobExportBuilder.
 * Jobs the builder returns null for are left out. The result is wrapped with the application's
 * file version.
 */
using Dapper;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Reporting.Application.Contracts;

// ReSharper disable once CheckNamespace
namespace Obbenix.Reporting.Application.Features.ReportJobs.ExportImport;

public record ExportAllReportJobsQuery(bool AllTenants) : QueryBase<AllReportJobsExportDto>;

/// <summary>
/// The validator has no rules, so every query passes validation.
/// </summary>
public sealed class ExportAllReportJobsQueryValidator : AbstractValidator<ExportAllReportJobsQuery>
{
}

internal sealed class ExportAllReportJobsQueryHandler
(
    ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
    ICurrentTenantIdentityAccessor tenantIdentityAccessor,
    ITenantDbRegistry tenantDbRegistry,
    IMasterDbInfo masterDbInfo
)
    : IRequestHandler<ExportAllReportJobsQuery, AllReportJobsExportDto>
{
    public async Task<AllReportJobsExportDto> Handle(ExportAllReportJobsQuery request, CancellationToken cancellationToken)
    {
        List<ReportJobExportDto> jobs;

        if (request.AllTenants)
        {
            // Tenants are queried at the same time, each on its own new SqlConnection.
            // Task.WhenAll keeps the results in registration order, and if any tenant fails the
            // whole export fails.
            List<ReportJobExportDto>[] results = await Task.WhenAll(
                tenantDbRegistry.GetAllTenantRegistrations()
                    .Select(tenant => GetTenantJobsAsync(tenant.Identity.InternalId, tenant.DbInfo.ConnectionString, masterDbInfo.ConnectionString, cancellationToken)));
            // The per-tenant lists are flattened in order. For example, tenants with 2 and 3 jobs
            // give 5 entries, the first tenant's two first.
            jobs = results.SelectMany(x => x).ToList();
        }
        else
        {
            int internalId = tenantIdentityAccessor.TenantIdentity.InternalId;
            // The current tenant reuses the connection the factory has already opened, so this
            // path calls the overload that takes a connection.
            jobs = await GetTenantJobsAsync(internalId, tenantSqlConnectionFactory.GetOpenConnection(), masterDbInfo.ConnectionString, cancellationToken);
        }

        return new AllReportJobsExportDto(jobs, Utils.GetFileVersion());
    }

    /// <summary>
    /// Opens a dedicated connection from the string, then delegates to the connection-based
    /// overload below. The connection is disposed when the export finishes.
    /// </summary>
    private static async Task<List<ReportJobExportDto>> GetTenantJobsAsync(int tenantId, string connectionString, string masterConnectionString, CancellationToken cancellationToken)
    {
        await using SqlConnection connection = new(connectionString);
        await connection.OpenAsync(cancellationToken);
        return await GetTenantJobsAsync(tenantId, connection, masterConnectionString, cancellationToken);
    }

    private static async Task<List<ReportJobExportDto>> GetTenantJobsAsync(int tenantId, System.Data.IDbConnection connection, string masterConnectionString, CancellationToken cancellationToken)
    {
        // Job ids are read in full before any job is built, and the same connection is then used
        // for each build.
        IEnumerable<Guid> jobIds = await connection.QueryAsync<Guid>(
            new CommandDefinition(
                "SELECT Id FROM [tenant_reporting].ReportJobs WHERE TenantId = @TenantId",
                new { TenantId = tenantId },
                cancellationToken: cancellationToken));

        List<ReportJobExportDto> jobs = [];
        foreach (Guid jobId in jobIds)
        {
            // Jobs are built one at a time on the shared connection.
            ReportJobExportDto? dto = await ReportJobExportBuilder.BuildAsync(jobId, connection, masterConnectionString, cancellationToken);
            if (dto != null)
                jobs.Add(dto);
        }

        return jobs;
    }
}
