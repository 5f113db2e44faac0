/*
 * Reads the current tenant's categories, each with its number of cockpits, through Dapper. Handle
 * opens a connection from the factory, binds the tenant id from the execution context and runs one
 * query. It then maps each dynamic row to a CategoryInfoDto, passing the stored name through the
 * localization service.
 */
using Dapper;
using Mapster;
using MediatR;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Category;

public class GetCategoriesQueryHandler : IRequestHandler<GetCategoriesQuery, IReadOnlyList<CategoryInfoDto>>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ILocalizationService _localizationService;
    private readonly IExecutionContextAccessor _executionContextAccessor;

    public GetCategoriesQueryHandler(ISqlConnectionFactory sqlConnectionFactory, ILocalizationService localizationService, IExecutionContextAccessor executionContextAccessor)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _localizationService = localizationService;
        _executionContextAccessor = executionContextAccessor;
    }

    public async Task<IReadOnlyList<CategoryInfoDto>> Handle(GetCategoriesQuery request, CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();
        // The tenant id from the execution context limits the result to that tenant's categories.
        var parameters = new DynamicParameters(new { tenantId = _executionContextAccessor.TenantId });
        // The correlated subquery counts cockpits per category, so a category with no cockpits
        // gets 0 and still appears.
        var query = @"SELECT
	    cat.id as Id,
     cat.name as Name,
     cat.isDefault as IsDefault,
	    cat.tenantId as TenantId,
	     (select count(1) from cockpit.Cockpit c where c.categoryId = cat.id) as CockpitCount
FROM [cockpit].Category as cat
WHERE tenantId = @tenantId";
        var commandDefinition = new CommandDefinition(query, parameters, cancellationToken: cancellationToken);
        // Rows are dynamic, so the DTO constructor is bound at runtime, and ToList materializes
        // the rows into the returned list.
        return (await connection.QueryAsync<dynamic>(commandDefinition)).Select(x => new CategoryInfoDto(x.Id, _localizationService.LocalizeFromJson(x.Name), x.IsDefault, x.CockpitCount)).ToList();
    }
}
