/*
 * Answers a MediatR query for one report job. The handler reads the job by id and throws a
 * not-found exception when it is absent. It then loads the job's value rows as DTOs and takes
 * title, subtitle, description and category from the report definition matched on the job's
 * ReportId.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Application.QualityAssurance;
using Obbenix.Reporting.Application.Domain.ReportJobs;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

public sealed record GetReportJobQuery(Guid ReportJobId)
    : IRequest<ReportJobDetailDto>, ILawRelevantRequest;

public record ReportJobDetailDto(
    Guid Id,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category,
    List<ReportJobValueDto> Values);

internal sealed partial class GetReportJobHandler(IAppDbContext dbContext)
    : IRequestHandler<GetReportJobQuery, ReportJobDetailDto>
{
    public async Task<ReportJobDetailDto> Handle(GetReportJobQuery query, CancellationToken cancellationToken)
    {
        // FirstOrDefaultAsync yields null instead of throwing when no row matches, which the check
        // below relies on.
        var reportJob = await dbContext.ReportJobs
                            .Where(x => x.Id == query.ReportJobId)
                            .FirstOrDefaultAsync(cancellationToken);

        if (reportJob == null)
        {
            throw new ObbenixNotFoundException($"Mit der Id: {query.ReportJobId} wurde kein Report, für die Prüfung, gefunden.");
        }

        // Filters on the query's id in a separate round trip; a job without values gets an empty
        // list, and no ordering is applied, so SortOrder is only passed along.
        var reportValues = await dbContext.ReportJobValues
                                .Where(x => x.ReportJobId == query.ReportJobId)
                                .Select(x => new ReportJobValueDto(
                                    x.ReportCategoryId,
                                    x.ReportCategoryItemId,
                                    x.ReportCategoryItemType,
                                    x.Key,
                                    x.UnitType,
                                    x.Numerator,
                                    x.Denominator,
                                    x.Valency,
                                    x.SortOrder,
                                    x.Value,
                                    x.StringValue))
                                .ToListAsync(cancellationToken);

        // Can yield null; each text field then falls back to LocalizedStringDto.Default built from
        // the ReportId, so the job is still returned.
        var reportDefinition = ReportProvider.FindReport(reportJob.ReportId);

        return new ReportJobDetailDto(
            reportJob.Id,
            reportDefinition?.Title ?? LocalizedStringDto.Default(reportJob.ReportId),
            reportDefinition?.SubTitle ?? LocalizedStringDto.Default(reportJob.ReportId),
            reportDefinition?.Description ?? LocalizedStringDto.Default(reportJob.ReportId),
            reportDefinition?.Category ?? LocalizedStringDto.Default(reportJob.ReportId),
            reportValues);
    }
}
