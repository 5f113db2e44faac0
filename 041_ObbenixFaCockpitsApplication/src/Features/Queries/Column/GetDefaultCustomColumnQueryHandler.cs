/*
 * Returns the default custom columns of the current tenant as a list of DTOs. Handle takes the
 * tenant from the execution context and queries default columns across all of that tenant's
 * cockpits, sorted by display order. It maps each row to a CustomColumnDto with a localized title,
 * then drops any later row whose title repeats an earlier one.
 */
using System.Collections.Immutable;
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.Cockpits.Utilities.Localization;
namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Column;

public class GetDefaultCustomColumnQueryHandler : IRequestHandler<GetDefaultCustomColumnQuery, IReadOnlyList<CustomColumnDto>>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ILocalizationService _localizationService;
    private readonly IExecutionContextAccessor _executionContextAccessor;

    public GetDefaultCustomColumnQueryHandler(
      ISqlConnectionFactory sqlConnectionFactory,
      ILocalizationService localizationService,
      IExecutionContextAccessor executionContextAccessor)
    {
        this._sqlConnectionFactory = sqlConnectionFactory;
        this._localizationService = localizationService;
        this._executionContextAccessor = executionContextAccessor;
    }

    public async Task<IReadOnlyList<CustomColumnDto>> Handle(
      GetDefaultCustomColumnQuery request,
      CancellationToken cancellationToken)
    {
        var tenantId = _executionContextAccessor.TenantId;
        var sqlConnection = _sqlConnectionFactory.GetOpenConnection();
        DynamicParameters parameters = new DynamicParameters(new
        {
            tenantId
        });

        // The join on Cockpit keeps only columns that belong to the tenant's cockpits. Rows come
        // back as dynamic, so column names and types are only checked when the mapping below runs.
        var results = await sqlConnection.QueryAsync<dynamic>(new CommandDefinition(@"SELECT cc.Id,
    cc.Name,
    cc.ColumnType,
    cc.IsDefault,
    cc.DisplayOrder,
    cc.FiscalYear,
    cc.IsStatic,
    cc.FromDate,
    cc.ToDate,
    cc.Formula,
    cc.BudgetId,
    cc.CostCenterId,
    cc.IsSelected
FROM [cockpit].CustomColumn cc
INNER JOIN [cockpit].Cockpit c ON c.Id = cc.CockpitId AND c.TenantId = @tenantId
WHERE cc.IsDefault = 1
ORDER BY cc.DisplayOrder", parameters, flags: CommandFlags.Buffered, cancellationToken: cancellationToken));

        // CockpitId is set to Guid.Empty because the query does not select it. DistinctBy keeps
        // the first row for each localized title. For example, if two cockpits each have a default
        // column titled "Budget", at display orders 1 and 3, only the order-1 column is kept.
        var distinctResults = results
            .Select(x => new CustomColumnDto()
            {
                Id = x.Id,
                CockpitId = Guid.Empty,
                Title = _localizationService.LocalizeFromJson(x.Name),
                Name = LocalizedStringSerializer.DeserializeDto(x.Name),
                ColumnType = (ColumnTypes)x.ColumnType,
                IsDefault = x.IsDefault,
                DisplayOrder = x.DisplayOrder,
                FiscalYear = x.FiscalYear,
                IsStatic = x.IsStatic,
                FromDate = x.FromDate,
                ToDate = x.ToDate,
                Formula = x.Formula,
                BudgetId = x.BudgetId,
                CostCenterId = x.CostCenterId,
                IsSelected = x.IsSelected
            })
            .DistinctBy(x => x.Title)
            .ToImmutableList();

        return distinctResults;
    }
}
