/*
 * Returns the reminder level numbers configured for a tenant, in ascending order, reading them
 * from the tenant's own database through its registration's connection string and internal client
 * id. The query record and its MediatR handler sit together here.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.ReminderLevel;

public record GetAllReminderLevelsQuery : TenantQueryBase<IReadOnlyList<int>>
{
    public GetAllReminderLevelsQuery(Guid tenantId)
        : base(tenantId)
    {
    }
}

internal sealed class GetAllReminderLevelsHandler(
        ITenantDbRegistry tenantDbRegistry,
        ISqlConnectionFactory sqlConnectionFactory)
        : IRequestHandler<GetAllReminderLevelsQuery, IReadOnlyList<int>>
{
    public async Task<IReadOnlyList<int>> Handle(
        GetAllReminderLevelsQuery request,
        CancellationToken cancellationToken)
    {
        ITenantRegistration tenantRegistration = tenantDbRegistry
            .GetTenantRegistration(request.TenantId);

        string connectionString = tenantRegistration.DbInfo.ConnectionString;

        // The WHERE on C.clientID drops rows with no matching Client, so the LEFT JOIN acts as an
        // inner join. Rows are sorted by dayorder, so stored levels 3, 1, 2 come back as 1, 2, 3.
        const string sql = """
            SELECT 
                dayorder as Level 
            FROM [dbo].ReminderFee AS RF
                LEFT JOIN [dbo].[Client] C ON C.clientID = RF.clientFID
            WHERE C.clientID = @tenantInternalId
            ORDER BY dayorder
            """;

        var query = new
        {
            tenantInternalId = tenantRegistration.Identity.InternalId
        };

        using var connection = sqlConnectionFactory.CreateConnection(connectionString);

        // When the target type is a plain int, Dapper reads the first column, so the Level alias
        // is not used for mapping.
        var result = await connection.QueryAsync<int>(
            new(sql, query, cancellationToken: cancellationToken)).ConfigureAwait(false);

        // A tenant with no reminder fees gets an empty list.
        return result.ToList();
    }
}
