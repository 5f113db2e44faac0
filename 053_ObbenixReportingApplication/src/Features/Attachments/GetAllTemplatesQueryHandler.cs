/*
 * Answers the template query in two steps. First, a Dapper query selects the ids of PDF document
 * reports other than the default template, ordered by title. Then the shared reports query turns
 * those ids into ReportDto objects.
 */
using Dapper;
using MediatR;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.Attachments.Consts;
using Obbenix.Reporting.Application.Features.Reports;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class GetAllTemplatesQueryHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    IReportsQuery reportsQuery) : IRequestHandler<GetAllTemplatesQuery, IReadOnlyList<ReportDto>>
{
    public async Task<IReadOnlyList<ReportDto>> Handle(GetAllTemplatesQuery request, CancellationToken cancellationToken)
    {
        var connection = sqlConnectionFactory.GetOpenConnection();

        // Excluding the default template id keeps it out of the returned templates even though it
        // has the same report type.
        const string sql = @"SELECT Id FROM [reporting].Reports WHERE ReportType = @reportType AND Id <> @defaultTemplateId ORDER BY Title";

        IEnumerable<Guid> reportIds = await connection.QueryAsync<Guid>(
            new CommandDefinition(sql, new { reportType = ReportType.Document_PDF.Id, defaultTemplateId = Defaults.DefaultTemplateId }, cancellationToken: cancellationToken));

        // Only the id list is passed on, so GetReportsAsync builds the DTOs. Visibility checks are
        // requested for this listing.
        return await reportsQuery.GetReportsAsync(new() { ReportIds = reportIds, CheckHiddenAndVisibility = true, AllowWebReportWhitelist = false }, cancellationToken);
    }
}
