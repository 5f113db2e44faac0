/*
 * Loads one cockpit row for the current tenant with Dapper and turns it into a
 * CostCenterCockpitDto. The handler opens a connection from the factory and runs a parameterized
 * query scoped by cockpit id and tenant id. The result is checked by Throw.IfEntityNull before any
 * field is read. Title, subtitle and description are stored serialized and are rebuilt by
 * LocalizedStringSerializer. The account and cost center id lists are stored as JSON arrays.
 */
using System.Text.Json;
using Dapper;
using Mapster;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

public class GetCostCenterCockpitQueryHandler : IRequestHandler<GetCostCenterCockpitQuery, CostCenterCockpitDto>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly IExecutionContextAccessor _executionContextAccessor;

    public GetCostCenterCockpitQueryHandler(ISqlConnectionFactory sqlConnectionFactory,
        IExecutionContextAccessor executionContextAccessor)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _executionContextAccessor = executionContextAccessor;
    }

    public async Task<CostCenterCockpitDto> Handle(GetCostCenterCockpitQuery request,
        CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();
        // The tenant id comes from the execution context rather than the request, and the WHERE
        // clause must match both ids, so only cockpits of the current tenant can be returned.
        var parameters = new DynamicParameters(new
        {
            tenantId = _executionContextAccessor.TenantId,
            cockpitId = request.Id
        });

        // Accounts and CostCenters are aliased to AccountIds and CostCenterIds because the dynamic
        // row below is read by those member names.
        var query = $@"SELECT Id,
       Title,
       SubTitle,
       Description,
       IsDefault,
       CategoryId,
       TenantId,
       CoaId,
       ShowBalancePercentagePerCostCenter,
       ShowTotalBalancePerAccount,
       ShowCostCentersTotalBalance,
       ShowCostCentersBalanceAssignedPercentage,
       Deviation,
       Accounts as AccountIds,
       CostCenters as CostCenterIds
FROM [cockpit].Cockpit
WHERE id = @cockpitId AND tenantId = @tenantId";

        // QuerySingleOrDefaultAsync yields null when no row matches and throws if more than one
        // row does.
        var entity = await connection.QuerySingleOrDefaultAsync<dynamic>(
            new CommandDefinition(
                    query,
                    parameters,
                    cancellationToken: cancellationToken)
        );

        Throw.IfEntityNull(entity);

        return new CostCenterCockpitDto(
            entity.Id,
            LocalizedStringSerializer.DeserializeDto(entity.Title),
            LocalizedStringSerializer.DeserializeDto(entity.SubTitle),
            LocalizedStringSerializer.DeserializeDto(entity.Description),
            entity.CategoryId,
            entity.IsDefault,
            entity.CoaId,
            entity.TenantId,
            entity.ShowBalancePercentagePerCostCenter == null
                ? false
                : entity.ShowBalancePercentagePerCostCenter,
            entity.ShowTotalBalancePerAccount == null
                ? false
                : entity.ShowTotalBalancePerAccount,
            entity.ShowCostCentersTotalBalance == null
                ? false
                : entity.ShowCostCentersTotalBalance,
            entity.ShowCostCentersBalanceAssignedPercentage == null
                ? false
                : entity.ShowCostCentersBalanceAssignedPercentage,
            entity.Deviation == null
                ? false
                : entity.Deviation,
            JsonSerializer.Deserialize<IList<int>>(
                entity.AccountIds == null ? "[]" : entity.AccountIds
            ),
            JsonSerializer.Deserialize<IList<int>>(
                entity.CostCenterIds == null ? "[]" : entity.CostCenterIds
            )
        );
    }
}
