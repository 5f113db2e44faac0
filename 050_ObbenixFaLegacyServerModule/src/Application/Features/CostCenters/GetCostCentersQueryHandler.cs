/*
 * Returns only the non-group, non-project cost centers of one tenant, with id, name and comment,
 * ordered by name. The handler resolves the tenant's connection string from the registry, opens a
 * connection from the factory and runs one Dapper query filtered by the client's GUID. Unlike the
 * tree query, it keeps cost centers referenced in CostCenterMethod.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.CostCenters;

/// <summary>
/// Retrieves cost centers endpoint.
/// </summary>
internal sealed class GetCostCentersQueryHandler : IRequestHandler<GetCostCentersQuery, IReadOnlyList<CostCenter>>
{
    private readonly ITenantDbRegistry _tenantDbRegistry;

    private readonly ISqlConnectionFactory _sqlConnectionFactory;

    /// <summary>
    /// Constructor.
    /// </summary>
    public GetCostCentersQueryHandler(
        ITenantDbRegistry tenantDbRegistry,
        ISqlConnectionFactory sqlConnectionFactory)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _sqlConnectionFactory = sqlConnectionFactory;
    }

    /// <inheritdoc />
    public async Task<IReadOnlyList<CostCenter>> Handle(GetCostCentersQuery request, CancellationToken cancellationToken)
    {
        // Same registry lookup as the tree handler, so both read the same tenant database.
        var connectionString = _tenantDbRegistry.GetTenantRegistration(request.TenantId).DbInfo.ConnectionString;
        using var connection = _sqlConnectionFactory.CreateConnection(connectionString);

        // IsGroup = 0 keeps only leaf cost centers, so group nodes never appear in this list.
        const string sql = """
            SELECT 
            CC.costCenterId as Id,
            CC.Name,
            CC.Comment
            FROM [dbo].CostCenter AS CC 
            LEFT JOIN [dbo].Client C ON C.clientID = CC.ClientFID
            WHERE C.GUID = @tenantId AND CC.IsGroup = 0 AND CC.IsProject = 0
            ORDER BY CC.Name ASC
            """;

        // The token is passed through the command so a cancelled request also stops the database
        // call.
        var command = new CommandDefinition(
            sql,
            new
            {
                tenantId = request.TenantId
            },
            transaction: null, // Explicitly specifying transaction for visibility.
            cancellationToken: cancellationToken);

        var result = await connection.QueryAsync<CostCenter>(command).ConfigureAwait(false);
        // Copies the results into a list, which satisfies the read-only return type.
        return result.ToList();
    }
}
