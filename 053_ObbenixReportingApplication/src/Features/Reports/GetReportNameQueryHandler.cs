/*
 * Loads one report row by id with Dapper and checks that the calling user holds a report-designer
 * license. It then refuses non-admins a default report that their groups hide, and returns the
 * report's title, subtitle, description and category as localized DTOs.
 */
using System.Data;
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.Reports;

internal sealed class GetReportNameQueryHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    IExecutionContextAccessor executionContextAccessor,
    ILicenseService licenseService,
    IReportsQuery reportsQuery)
    : IRequestHandler<GetReportSettingsQuery, ReportSettingsDto>
{
    public async Task<ReportSettingsDto> Handle(
        GetReportSettingsQuery request,
        CancellationToken cancellationToken)
    {
        IDbConnection connection = sqlConnectionFactory.GetOpenConnection();
        const string sql =
            """
            SELECT [Reports].[id] AS Id,
                   [Reports].[Title],
                   [Reports].[SubTitle],
                   [Reports].[Description],
                   [Reports].[Category],
                   [Reports].[IsDefault]
            FROM   [reporting].[Reports] AS [Reports]
            WHERE  Reports.Id = @reportId
            """;
        // QuerySingleAsync throws unless exactly one row matches, so an unknown id fails here,
        // before the license check runs.
        var report = await connection.QuerySingleAsync<dynamic>(
            new CommandDefinition(sql, new { reportId = request.ReportId }, cancellationToken: cancellationToken));

        if (!licenseService.IsReportDesignerLicensed(executionContextAccessor.UserId))
        {
            throw new ObbenixBaseException(Localization.Report_designer_not_licensed);
        }

        IReadOnlySet<Guid> groupHiddenReportIds = await reportsQuery.GetGroupHiddenReportIdsAsync(cancellationToken);
        // Admins always have access; anyone else has access only when the report id is absent from
        // the group-hidden set, e.g. a non-admin whose groups hide this id gets false.
        bool userHasDirectAccess = executionContextAccessor.IsAdmin || !groupHiddenReportIds.Contains(request.ReportId);
        // Group hiding only blocks default reports; a non-default report passes even when hidden.
        if (report.IsDefault && !userHasDirectAccess)
        {
            throw ForbiddenException.Forbid(executionContextAccessor);
        }

        // Each stored column is deserialized separately into its localized DTO.
        return new ReportSettingsDto(
            Title: LocalizedStringSerializer.DeserializeDto(report.Title),
            SubTitle: LocalizedStringSerializer.DeserializeDto(report.SubTitle),
            Description: LocalizedStringSerializer.DeserializeDto(report.Description),
            Category: LocalizedStringSerializer.DeserializeDto(report.Category));
    }
}
