/*
 * Exports the default reports together with a proposed next version number. The handler reads the
 * stored default-reports version and increments its minor part. It then collects all default
 * reports and their localized strings through ExportHelper.GetData, with no report, category or
 * tenant filter. Both version strings go into the DTO.
 */
using Dapper;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Helpers;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.ExportImport.Services;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.ExportImport;
/// <summary>
/// Callers need the reporting.reports.export permission. The query carries no input.
/// </summary>
[RequirePermission("reporting.reports.export")]
public record GetExportDefaultDataQuery : QueryBase<DefaultReportsDataDto>;

/// <summary>
/// The validator has no rules because the query has no fields to check.
/// </summary>
public sealed class GetExportDefaultDataQueryValidator : AbstractValidator<GetExportDefaultDataQuery>
{
}

internal sealed class GetExportDefaultDataQueryHandler : IRequestHandler<GetExportDefaultDataQuery, DefaultReportsDataDto>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ILocalizationService _localizationService;

    public GetExportDefaultDataQueryHandler(ISqlConnectionFactory sqlConnectionFactory, ILocalizationService localizationService)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _localizationService = localizationService;
    }

    public async Task<DefaultReportsDataDto> Handle(GetExportDefaultDataQuery request, CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();
        // Dapper's QuerySingleOrDefault returns null when DefaultReports has no row and throws
        // when it has more than one.
        var version = await connection.QuerySingleOrDefaultAsync<string>(
            new CommandDefinition(commandText: "SELECT version FROM [reporting].[DefaultReports]", cancellationToken: cancellationToken));

        // A missing or empty version is treated as "0.0". A stored value that System.Version
        // cannot parse makes Parse throw.
        var initialVersion = string.IsNullOrEmpty(version)
            ? System.Version.Parse("0.0")
            : System.Version.Parse(version);
        // Only major and minor carry over, and minor goes up by one. For example, "2.7" gives
        // "2.8", "1.3.5" gives "1.4", and no stored version gives "0.1".
        var newVersion = new System.Version(initialVersion.Major, initialVersion.Minor + 1);

        var assemblyVersion = Utils.GetFileVersion();

        // ReportId.Empty, an empty category and null visible ids are passed with IsDefault.Default
        // to ask for default reports with no filter applied here. The categories value is
        // discarded.
        var (reports, localizedStrings, _) = await ExportHelper.GetData(IsDefault.Default, ReportId.Empty, string.Empty, _localizationService, connection, null, cancellationToken);
        return new DefaultReportsDataDto(
            reports,
            localizedStrings,
            newVersion.ToString(),
            assemblyVersion);
    }
}
