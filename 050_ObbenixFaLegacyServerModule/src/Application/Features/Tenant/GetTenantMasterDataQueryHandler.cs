/*
 * Answers the master-data query by looking up the tenant's database registration, opening one
 * connection to that database, and running three Dapper queries on it, one after another. Each
 * query reaches the tenant through the Client table by matching its GUID, so only that client's
 * rows come back. The three materialized lists are combined into one MasterDataResult.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

internal sealed class GetTenantMasterDataQueryHandler : IRequestHandler<GetTenantMasterDataQuery, MasterDataResult>
{
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ISqlConnectionFactory _sqlConnectionFactory;

    public GetTenantMasterDataQueryHandler(
        ITenantDbRegistry tenantDbRegistry,
        ISqlConnectionFactory sqlConnectionFactory)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _sqlConnectionFactory = sqlConnectionFactory;
    }

    public async Task<MasterDataResult> Handle(GetTenantMasterDataQuery request, CancellationToken cancellationToken)
    {
        // The tenant id selects which database is queried, and the same id is also bound as
        // @tenantId to filter rows inside it.
        var registration = _tenantDbRegistry.GetTenantRegistration(request.TenantId);
        var connectionString = registration.DbInfo.ConnectionString;

        // The connection is disposed when Handle returns. Each query is awaited before the next
        // starts, so they never overlap on this connection.
        using var connection = _sqlConnectionFactory.CreateConnection(connectionString);

        // IsNull turns a missing code into an empty string and a missing isProject into 0, so
        // CostCenterRow gets a non-null Code and IsProject is false when the column is null.
        const string costCentersSql = """
            SELECT CC.costcenterID AS Id,
                   IsNull(CC.code, '') AS Code,
                   IsNull(CC.isProject, 0) AS IsProject
            FROM [dbo].Costcenter CC
            INNER JOIN [dbo].Client C ON C.clientID = CC.clientFID
            WHERE C.GUID = @tenantId
            """;

        // Null partyNum rows are filtered out because each value is mapped straight to a
        // non-nullable int.
        const string partyNumbersSql = """
            SELECT PA.partyNum
            FROM [dbo].Party PA
            INNER JOIN [dbo].Client C ON C.clientID = PA.clientFID
            WHERE C.GUID = @tenantId AND PA.partyNum IS NOT NULL
            """;

        // CoaTreeView is joined twice. AccountCtv is the node the account points to, and Ctv is
        // any node that points back to the account. Each Ctv row yields one pair, so an account
        // reached from two nodes appears twice. The tenant is matched through Ctv's chart of
        // accounts.
        const string accountCoaSql = """
            SELECT IsNull(AccountCtv.code, '') AS AccountCode,
                   IsNull(Ctv.code, '') AS CoaTreeItemCode
            FROM [dbo].Account A
            INNER JOIN [dbo].CoaTreeView AccountCtv ON AccountCtv.coaTreeViewID = A.coaTreeViewFID
            INNER JOIN [dbo].CoaTreeView Ctv ON Ctv.accountFID = A.accountID
            INNER JOIN [dbo].COA Coa ON Coa.coaID = Ctv.coaFID
            INNER JOIN [dbo].Client C ON C.clientID = Coa.clientFID
            WHERE C.GUID = @tenantId
            """;

        // AsList materializes all rows into a list before the connection is disposed, and the list
        // is returned as is.
        var costCenters = (await connection.QueryAsync<CostCenterRow>(
            new CommandDefinition(costCentersSql, new { tenantId = request.TenantId }, cancellationToken: cancellationToken)))
            .AsList();

        var partyNumbers = (await connection.QueryAsync<int>(
            new CommandDefinition(partyNumbersSql, new { tenantId = request.TenantId }, cancellationToken: cancellationToken)))
            .AsList();

        var accountCoaItems = (await connection.QueryAsync<AccountCoaRow>(
            new CommandDefinition(accountCoaSql, new { tenantId = request.TenantId }, cancellationToken: cancellationToken)))
            .AsList();

        return new MasterDataResult(costCenters, partyNumbers, accountCoaItems);
    }
}
