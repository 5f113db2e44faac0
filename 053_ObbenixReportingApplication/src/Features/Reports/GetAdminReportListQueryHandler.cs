/*
 * Builds the admin report list: one query reads every report row, then each row's stored title and
 * category are deserialized and localized. Each row also gets a count of the tenants that the
 * visibility cache returns for its id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using FluentValidation;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Features.Reports;

internal sealed class GetAdminReportListQueryHandler : IRequestHandler<GetAdminReportListQuery, IReadOnlyList<AdminReportDto>>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ILocalizationService _localizationService;
    private readonly IReportVisibilityCache _visibilityCache;

    public GetAdminReportListQueryHandler(
        ISqlConnectionFactory sqlConnectionFactory,
        ILocalizationService localizationService,
        IReportVisibilityCache visibilityCache)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _localizationService = localizationService;
        _visibilityCache = visibilityCache;
    }

    public async Task<IReadOnlyList<AdminReportDto>> Handle(GetAdminReportListQuery request, CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();
        // With no filter or ordering, every report is returned, in whatever order the database
        // yields them.
        const string sql = @"SELECT Id, Title, Category, IsDefault FROM [reporting].[Reports]";

        var command = new CommandDefinition(sql, cancellationToken: cancellationToken);
        // Rows come back as dynamic, so the casts and member names below are checked only at run
        // time.
        var rawReports = await connection.QueryAsync<dynamic>(command);

        // ToList runs the localization and cache lookups for every row before the method returns.
        return rawReports.Select(x => new AdminReportDto(
            Id: (Guid)x.Id,
            Title: _localizationService.Localize(LocalizedStringSerializer.Deserialize(x.Title)),
            Category: _localizationService.Localize(LocalizedStringSerializer.Deserialize(x.Category)),
            IsDefault: (bool)x.IsDefault,
            AssignedTenantCount: _visibilityCache.GetVisibleTenants((Guid)x.Id).Count
        )).ToList();
    }
}
