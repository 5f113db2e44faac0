/*
 * Loads every non-project cost center of one tenant, groups and leaves alike, as a flat list
 * ordered by name, with GroupId taken from groupFID alongside each row. The tenant id picks the
 * database through the registry and is also the SQL filter on the client's GUID. Rows that are
 * referenced as costCenterMasterFID in CostCenterMethod are left out.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Features.CostCenters;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.CostCenters;

/// <summary>
/// Handles retrieval of the cost center tree.
/// </summary>
internal sealed class GetCostCenterTreeQueryHandler(
    ITenantDbRegistry tenantDbRegistry,
    ISqlConnectionFactory sqlConnectionFactory) : IRequestHandler<GetCostCenterTreeQuery, IReadOnlyList<CostCenterItem>>
{
    /// <inheritdoc />
    public async Task<IReadOnlyList<CostCenterItem>> Handle(GetCostCenterTreeQuery request, CancellationToken cancellationToken)
    {
        // The connection string is looked up per request, so each tenant is queried in the
        // database registered for it.
        var connectionString = tenantDbRegistry.GetTenantRegistration(request.TenantId).DbInfo.ConnectionString;
        using var connection = sqlConnectionFactory.CreateConnection(connectionString);
        // The WHERE test on C.GUID drops rows without a matching client, so the LEFT JOIN acts
        // like an inner join here.
        const string sql = """
            SELECT 
                CC.costCenterId as Id,
                CC.Code,
                CC.Name,
                CC.Comment,
                CC.IsGroup,
                CC.groupFID as GroupId
            FROM [dbo].CostCenter AS CC 
                LEFT JOIN [dbo].Client C ON C.clientID = CC.ClientFID
            WHERE C.GUID = @tenantId AND CC.IsProject = 0
                AND NOT EXISTS (SELECT 1 FROM [dbo].CostCenterMethod WHERE [costCenterMasterFID] = CC.[costCenterId])
            ORDER BY CC.Name ASC
            """;
        var command = new CommandDefinition(
            sql,
            new { tenantId = request.TenantId },
            transaction: null, // Explicitly specifying transaction for visibility.
            cancellationToken: cancellationToken);

        var result = await connection.QueryAsync<CostCenterItem>(command).ConfigureAwait(false);

        // Copies the rows into a new collection before the connection is disposed.
        return [.. result];
    }
}
