/*
 * Defines the query that exports one report job by id. Running it needs the
 * "reporting.reportjobs.export" permission. The validator rejects an empty Guid. The handler
 * builds the job from the current tenant's open connection and the master database connection
 * string. A null build result becomes a NotFoundException naming ReportJob and the requested id.
 */
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.ReportJobs;

// ReSharper disable once CheckNamespace
namespace Obbenix.Reporting.Application.Features.ReportJobs.ExportImport;

[RequirePermission("reporting.reportjobs.export")]
public record ExportReportJobQuery(Guid ReportJobId) : QueryBase<ReportJobExportDto>;

public sealed class ExportReportJobQueryValidator : AbstractValidator<ExportReportJobQuery>
{
    public ExportReportJobQueryValidator()
    {
        RuleFor(x => x.ReportJobId)
            .NotEmpty().WithMessage("ReportJobId is required");
    }
}

internal sealed class ExportReportJobQueryHandler
(
    ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
    IMasterDbInfo masterDbInfo
)
    : IRequestHandler<ExportReportJobQuery, ReportJobExportDto>
{
    public async Task<ReportJobExportDto> Handle(ExportReportJobQuery request, CancellationToken cancellationToken)
    {
        var dbConnection = tenantSqlConnectionFactory.GetOpenConnection();
        // ReportJobExportBuilder returns null when it cannot build the job, and that is turned
        // into NotFoundException instead of returning null.
        return await ReportJobExportBuilder.BuildAsync(request.ReportJobId, dbConnection, masterDbInfo.ConnectionString, cancellationToken)
            ?? throw new NotFoundException(nameof(ReportJob), request.ReportJobId);
    }
}
