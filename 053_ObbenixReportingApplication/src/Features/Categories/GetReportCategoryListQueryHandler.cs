/*
 * Lists the report categories the current tenant can see. It reads every categorized report from
 * the shared reporting connection and the tenant's visible report ids from the tenant connection.
 * It keeps default reports plus visible ones, then localizes each category's JSON and returns one
 * entry per distinct localized name.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Features.Categories;

internal sealed class GetReportCategoryListQueryHandler(
    ISqlConnectionFactory SqlConnectionFactory,
    ITenantDbSqlConnectionFactory TenantSqlConnectionFactory,
    ILocalizationService LocalizationService,
    ICurrentTenantIdentityAccessor Accessor)
    : IRequestHandler<GetReportCategoryListQuery, IReadOnlyList<CategoryInfoDto>>
{
    public async Task<IReadOnlyList<CategoryInfoDto>> Handle(GetReportCategoryListQuery request, CancellationToken cancellationToken)
    {
        var providerId = Accessor.TenantIdentity.InternalId;

        var legacyConnection = SqlConnectionFactory.GetOpenConnection();

        var rows = await legacyConnection.QueryAsync<dynamic>(new(
            """
            SELECT r.Id, r.Category, r.IsDefault
            FROM [reporting].[Reports] r
            WHERE r.Category IS NOT NULL
            """,
            cancellationToken: cancellationToken));

        var connection = TenantSqlConnectionFactory.GetOpenConnection();

        // The ids go into a hash set so that each report row is checked with one lookup.
        var visibleReportIds = (await connection.QueryAsync<Guid>(new(
            """
            SELECT ReportId
            FROM [tenant_reporting].VisibleReports
            WHERE TenantId = @TenantId
            """,
            new { TenantId = providerId },
            cancellationToken: cancellationToken))).ToHashSet();

        return rows
            .Where(x => x != null && ((bool)x.IsDefault || visibleReportIds.Contains((Guid)x.Id)))
            .Distinct()
            .Select(x => new
            {
                Name = LocalizationService.LocalizeFromJson(x.Category),
                CategoryJson = x.Category
            })
            .Where(x => !string.IsNullOrEmpty(x.Name))
            .GroupBy(x => x.Name)
            .Select(g => g.First())
            .Select(x => new CategoryInfoDto((string)x.Name, LocalizedStringSerializer.DeserializeDto((string)x.CategoryJson)))
            .ToList();
    }
}
