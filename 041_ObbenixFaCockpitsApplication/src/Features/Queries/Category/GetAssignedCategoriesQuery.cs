/*
 * Returns, for the current tenant, each category that has at least one cockpit, together with its
 * cockpit count and a localized name. The handler opens a connection from the factory, binds the
 * tenant id from the execution context as the only SQL parameter, and runs a buffered Dapper
 * query. It then maps each dynamic row into a CategoryInfoDto, passing the stored Name through the
 * localization service as JSON.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Dapper;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Category;

/// <summary>
/// Carries no parameters, because the handler takes the tenant from the execution context.
/// </summary>
public class GetAssignedCategoriesQuery :
    IQueryRequest<IReadOnlyList<CategoryInfoDto>>;
public class GetAssignedCategoriesQueryHandler :
    IRequestHandler<GetAssignedCategoriesQuery, IReadOnlyList<CategoryInfoDto>>
{

    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ILocalizationService _localizationService;
    private readonly IExecutionContextAccessor _executionContextAccessor;

    public GetAssignedCategoriesQueryHandler(ISqlConnectionFactory sqlConnectionFactory, ILocalizationService localizationService, IExecutionContextAccessor executionContextAccessor)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _localizationService = localizationService;
        _executionContextAccessor = executionContextAccessor;
    }

    public async Task<IReadOnlyList<CategoryInfoDto>> Handle(
       GetAssignedCategoriesQuery request,
       CancellationToken cancellationToken)
    {
        // The connection is disposed when Handle returns, after the rows have already been read
        // and mapped.
        using var sqlConnection = _sqlConnectionFactory.GetOpenConnection();

        var parameters = new DynamicParameters(new
        {
            tenantId = _executionContextAccessor.TenantId
        });

        // The EXISTS filter drops categories that have no cockpit, so CockpitCount in the results
        // is never zero. For example, a category with 3 cockpits returns 3, and a category with
        // none is not returned.
        const string sql = $"""
SELECT
	    cat.Id,
     cat.Name,
     cat.IsDefault,
     (select count(1) from [cockpit].[Cockpit] c where c.[CategoryId] = cat.[Id]) as CockpitCount
FROM [cockpit].[Category] as cat
WHERE [tenantId] = @tenantId
     AND EXISTS (select 1 from [cockpit].[Cockpit] c where c.[CategoryId] = cat.[Id])
""";

        // Buffered loads every row into memory before the mapping runs, and the token lets the
        // caller cancel the query.
        var queryDefinition = new CommandDefinition(
                              sql,
                              parameters,
                              flags: CommandFlags.Buffered,
                              cancellationToken: cancellationToken);
        // The non-generic QueryAsync yields dynamic rows, so x.Id, x.Name, x.IsDefault and
        // x.CockpitCount must match the column aliases, and a mismatch only fails at runtime.
        var categories = await sqlConnection.QueryAsync(queryDefinition);

        // ToList runs the mapping immediately, so LocalizeFromJson is called once per row inside
        // this method.
        return categories.Select(x => new CategoryInfoDto(
                x.Id,
                _localizationService.LocalizeFromJson(x.Name),
                x.IsDefault,
                x.CockpitCount
            )
        ).ToList();


    }
}
