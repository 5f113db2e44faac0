/*
 * Resolves which report template to return for an attachment. It reads the attachment's TemplateId
 * and substitutes the default template id when the row is missing or the value is null or empty.
 * It then loads that report, and if the load gives null it retries with the default.
 * NotFoundException is raised only when the default report cannot be loaded either.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Features.Reports;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class GetTemplateQueryHandler : IRequestHandler<GetTemplateQuery, ReportDto>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly IReportsQuery _reportsQuery;

    public GetTemplateQueryHandler(ISqlConnectionFactory sqlConnectionFactory, IReportsQuery reportsQuery)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _reportsQuery = reportsQuery;
    }

    public async Task<ReportDto> Handle(GetTemplateQuery request, CancellationToken cancellationToken)
    {
        const string sql = "SELECT TemplateId FROM [reporting].Attachments WHERE Id = @id";

        // QuerySingleOrDefault gives null when there is no row and throws if several rows share
        // the id.
        var templateId = await _sqlConnectionFactory
            .GetOpenConnection()
            .QuerySingleOrDefaultAsync<Guid?>(new CommandDefinition(sql, new
            {
                id = request.AttachmentId
            }, cancellationToken: cancellationToken));
        // A missing row, a NULL column and Guid.Empty all become Guid.Empty through
        // GetValueOrDefault, and so all select the default.
        var reportTemplateId = templateId.GetValueOrDefault() != Guid.Empty
            ? templateId.GetValueOrDefault()
            : Consts.Defaults.DefaultTemplateId;

        // If the resolved id already is the default and that report is absent, the same lookup
        // runs twice before the throw.
        var reportDto = await _reportsQuery.GetReportByIdAsync(
                            reportTemplateId, cancellationToken)
                        ?? await _reportsQuery.GetReportByIdAsync(
                            Consts.Defaults.DefaultTemplateId, cancellationToken);
        
        return reportDto ?? throw new NotFoundException("Report not found");
    }
}
