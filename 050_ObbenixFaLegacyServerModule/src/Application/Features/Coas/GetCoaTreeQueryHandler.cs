/*
 * Answers a chart-of-accounts tree request from the tenant's own database, using one connection
 * built from the tenant's registered connection string. It first checks that the COA belongs to
 * the tenant. If account area ids were given, it then checks that every one of them belongs to the
 * tenant. A failed check throws NotFoundException. One batched command then reads the tree rows
 * and the counter details, and CoaTreeBuilderService turns the two flat lists into the tree
 * returned in the response.
 */
using Dapper;
using MediatR;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Coas.CoaTree;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;

internal sealed class GetCoaTreeQueryHandler : IRequestHandler<GetCoaTreeQuery, CoaTreeResponse>
{
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ISqlConnectionFactory _sqlConnectionFactory;

    public GetCoaTreeQueryHandler(ITenantDbRegistry tenantDbRegistry, ISqlConnectionFactory sqlConnectionFactory)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _sqlConnectionFactory = sqlConnectionFactory;
    }

    public async Task<CoaTreeResponse> Handle(GetCoaTreeQuery request, CancellationToken cancellationToken)
    {
        var tenant = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
        var connectionString = tenant.DbInfo.ConnectionString;

        using var connection = _sqlConnectionFactory.CreateConnection(connectionString);

        // CASE around EXISTS yields 1 or 0, which is read as a bool. Because the WHERE tests
        // C.GUID, the LEFT JOIN acts as an inner join, so a COA id that belongs to another client
        // counts as missing.
        const string coaExistenceQuery = @"SELECT CASE WHEN EXISTS (
    SELECT 1 
    FROM [dbo].[COA] Coa
    LEFT JOIN [dbo].[Client] C ON C.clientID = Coa.clientFID
    WHERE C.GUID = @tenantId AND Coa.coaID = @coaId
) THEN 1 ELSE 0 END";

        var coaExistsParams = new { tenantId = request.TenantId, coaId = request.CoaId };
        
        var coaExists = await connection.ExecuteScalarAsync<bool>(new CommandDefinition(
            commandText: coaExistenceQuery,
            parameters: coaExistsParams,
            cancellationToken: cancellationToken
        )).ConfigureAwait(false);

        if (!coaExists)
        {
            throw new NotFoundException("COA", request.CoaId);
        }

        // A null list and an empty list both mean no filtering. Only a non-empty list is validated
        // and then used to filter.
        var hasAccountAreaFiltering = request.AccountAreaIds != null && request.AccountAreaIds.Count > 0;

        if (hasAccountAreaFiltering)
        {
            // Dapper expands IN @accountAreaIds into one parameter per list element.
            const string areaValidationSql = @"SELECT AA.accAreaID
FROM [dbo].[AccountArea] AA
LEFT JOIN [dbo].[Client] C ON C.clientID = AA.clientFID
WHERE AA.accAreaID IN @accountAreaIds AND C.GUID = @tenantId";

            var areaParams = new { tenantId = request.TenantId, accountAreaIds = request.AccountAreaIds };

            var validRows = await connection.QueryAsync<int>(new CommandDefinition(
                commandText: areaValidationSql,
                parameters: areaParams,
                cancellationToken: cancellationToken
            )).ConfigureAwait(false);

            var validAreaIds = validRows.ToList();
            // Except returns the requested ids the query did not return, without duplicates. For
            // example, a request for [3, 5, 5, 9] where only 3 and 9 belong to the tenant gives
            // [5], and the error names "5".
            var missingAreaIds = request.AccountAreaIds!.Except(validAreaIds).ToList();

            if (missingAreaIds.Count > 0)
            {
                throw new NotFoundException("AccountArea", string.Join(", ", missingAreaIds));
            }
        }

        // The same fragment is added to both statements, so counter details are limited to the
        // same account areas as the tree rows. When there is no filter it is empty, and
        // @accountAreaIds goes unused.
        var accountAreaFilterCondition = hasAccountAreaFiltering 
            ? "AND CoaTreeView.accAreaFID IN @accountAreaIds" 
            : string.Empty;

        // IsExpanded takes the stored state for the COA's view whose name sorts first, and is 0
        // when there is no such view or state row. AccountAreaType maps balanceOrNominal 1 to 0
        // and any other value, NULL included, to 1. In the second statement, counterFID joins to
        // the tree row, so the tenant, COA and area filters apply to that row.
        var sql = $@"SELECT  CoaTreeView.coaTreeViewId AS Id, 
        CoaTreeView.code AS Code,
        CoaTreeView.name AS Name,
        CoaTreeView.type AS Type,
        A.isInactiv AS IsInactive,
        CoaTreeView.accountFID AS AccountId,
        CoaTreeView.isCredit AS IsCredit,
        CoaTreeView.ParentId AS ParentId,
        CoaTreeView.GroupId AS GroupId,
        AA.accAreaID AccountAreaId,
        AA.name AS AccountAreaName,
        CASE WHEN AA.balanceOrNominal = 1 THEN 0 ELSE 1 END as AccountAreaType,
        ISNULL(
            (SELECT TOP 1 DefState.state
             FROM [dbo].[CoaTreeViewState] DefState 
             WHERE DefState.coaTreeViewFID = CoaTreeView.coaTreeViewId
               AND DefState.coaViewFID = 
                   (SELECT TOP 1 DefCoaView.coaViewID 
                    FROM [dbo].[COAView] DefCoaView 
                    WHERE DefCoaView.coaFID = CoaTreeView.coaFID 
                    ORDER BY DefCoaView.name ASC)
            ), 
            0
        ) AS IsExpanded
FROM [dbo].[CoaTreeView] CoaTreeView
LEFT JOIN [dbo].[COA] Coa ON Coa.coaID = CoaTreeView.coaFID
LEFT JOIN [dbo].[Client] C ON C.clientID = Coa.clientFID
LEFT JOIN [dbo].[Account] A ON A.accountID = CoaTreeView.accountFID
LEFT JOIN [dbo].[AccountArea] AA ON AA.accAreaID = CoaTreeView.accAreaFID
WHERE C.GUID = @tenantId 
  AND CoaTreeView.coaFID = @coaId
  {accountAreaFilterCondition}
ORDER BY CoaTreeView.code;

SELECT
    CounterDetail.counterFID as CounterId,
    coaTreeViewFID as CoaTreeItemId,
    CounterDetail.state as Operation
FROM [dbo].[CounterDetail] CounterDetail
LEFT JOIN [dbo].[COATreeView] COATreeView ON CounterDetail.counterFID = COATreeView.coaTreeViewID
LEFT JOIN [dbo].[COA] Coa ON Coa.coaID = CoaTreeView.coaFID
LEFT JOIN [dbo].[Client] C ON C.clientID = Coa.clientFID
WHERE C.GUID = @tenantId 
  AND CoaTreeView.coaFID = @coaId
  {accountAreaFilterCondition}";

        // One parameter object serves both statements.
        var mainQueryParams = new { tenantId = request.TenantId, accountAreaIds = request.AccountAreaIds, coaId = request.CoaId };

        var multi = await connection.QueryMultipleAsync(new CommandDefinition(
            commandText: sql,
            parameters: mainQueryParams,
            cancellationToken: cancellationToken
        )).ConfigureAwait(false);

        // Result sets must be read in statement order: tree rows first, then counter details. Each
        // is buffered into a list before the tree is built.
        var result = multi.Read<CoaTreeItemSource>(true).ToList();
        var counterDetails = multi.Read<CounterDetailsSource>(true).ToList();

        var coaTreeBuilder = CoaTreeBuilderService.Create();
        var coaTree = coaTreeBuilder.BuildFromSource(result, counterDetails);

        return new CoaTreeResponse(coaTree);
    }
}
