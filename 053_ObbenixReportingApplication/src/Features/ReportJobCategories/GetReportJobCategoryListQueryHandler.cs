/*
 * Returns the distinct report-job categories for one tenant, each with its localized name and its
 * deserialized localized-string data. The request's tenant id is resolved through the registry to
 * an internal id, which filters a Dapper query. The rows are then localized in memory, entries
 * with an empty localized name are dropped, and duplicates are collapsed by localized name.
 */
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Dapper;
using MediatR;

namespace Obbenix.Reporting.Application.Features.ReportJobCategories;

internal sealed class GetReportJobCategoryListQueryHandler : IRequestHandler<GetReportJobCategoryListQuery, IReadOnlyList<ReportJobCategoryInfoDto>>
{
  private readonly ITenantDbSqlConnectionFactory _sqlConnectionFactory;
  private readonly ILocalizationService _localizationService;
  private readonly ITenantDbRegistry _tenantDbRegistry;

  public GetReportJobCategoryListQueryHandler(ITenantDbSqlConnectionFactory sqlConnectionFactory, ILocalizationService localizationService, ITenantDbRegistry tenantDbRegistry)
  {
    _sqlConnectionFactory = sqlConnectionFactory;
    _localizationService = localizationService;
    _tenantDbRegistry = tenantDbRegistry;
  }

  public async Task<IReadOnlyList<ReportJobCategoryInfoDto>> Handle(GetReportJobCategoryListQuery request, CancellationToken cancellationToken)
  {
    // The query filters on the registry's internal id, not on the id carried by the request.
    var tenantRegistration = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
    var tenantId = tenantRegistration.Identity.InternalId;

    const string sql = @"SELECT distinct rj.Category
FROM [tenant_reporting].ReportJobs rj
WHERE rj.Category IS NOT NULL
  AND rj.TenantId = @tenantId";

    var rows = await _sqlConnectionFactory.GetOpenConnection().QueryAsync<dynamic>(new CommandDefinition(sql, new { tenantId }, cancellationToken: cancellationToken));
    // SQL DISTINCT compares the raw category JSON. Two different JSON values that localize to the
    // same name, such as "Finance", both reach this point, and GroupBy keeps only the first row
    // returned.
    var items = rows
        .Where(x => x != null)
        .Select(x => new
        {
          Name = _localizationService.LocalizeFromJson(x.Category),
          CategoryJson = x.Category
        })
        .Where(x => !string.IsNullOrEmpty(x.Name))
        .GroupBy(x => x.Name)
        .Select(g => g.First())
        .ToList();

    // The string casts convert the dynamic row values before the DTO constructor is called.
    return items.Select(x => new ReportJobCategoryInfoDto((string)x.Name, LocalizedStringSerializer.DeserializeDto((string)x.CategoryJson))).ToList();
  }
}
