/*
 * Loads a tenant's charts of accounts, account areas and chart views from that tenant's own
 * database in one round trip and shapes them into a single response. The handler looks up the
 * tenant's connection string, opens a connection through the factory, and runs three batched
 * SELECT statements, each keeping only rows whose client GUID equals the tenant id. Results are
 * read back in statement order, and views are nested under the chart they reference.
 */
using Dapper;
using MediatR;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Linq;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Coas;

internal sealed class GetAllCoasQueryHandler : IRequestHandler<GetAllCoasQuery, CoasResponse>
{
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    public GetAllCoasQueryHandler(ITenantDbRegistry tenantDbRegistry, ISqlConnectionFactory sqlConnectionFactory)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _sqlConnectionFactory = sqlConnectionFactory;
    }

    public async Task<CoasResponse> Handle(GetAllCoasQuery request, CancellationToken cancellationToken)
    {
        // The tenant id serves twice: to pick the database and as the client GUID filter inside
        // it.
        var connectionString = _tenantDbRegistry.GetTenantRegistration(request.TenantId).DbInfo.ConnectionString;
        using (IDbConnection conn = _sqlConnectionFactory.CreateConnection(connectionString))
        {
            // Type turns balanceOrNominal 1 into 0 and any other value into 1, and account areas
            // are listed with higher balanceOrNominal first.
            var sql = @"SELECT Coa.coaId AS Id,
Coa.name AS Name,
Coa.isMaster AS IsMaster 
FROM [dbo].Coa AS Coa 
LEFT JOIN [dbo].[Client] C ON C.clientID = Coa.clientFID 
WHERE C.GUID = @tenantId 
ORDER BY Coa.isMaster, Coa.name;

SELECT A.accAreaId AS Id,
A.name AS Name,
CASE WHEN A.balanceOrNominal = 1 THEN 0 ELSE 1 END as Type
FROM [dbo].AccountArea AS A 
LEFT JOIN [dbo].[Client] C ON C.clientID = A.clientFID 
WHERE C.GUID = @tenantId 
ORDER BY A.balanceOrNominal DESC, A.name

SELECT CV.coaViewId AS Id,
CV.name AS Name,
CV.coaFID AS CoaId
FROM [dbo].CoaView AS CV 
LEFT JOIN [dbo].[Coa] ON Coa.coaID = CV.coaFID 
LEFT JOIN [dbo].[Client] C ON C.clientID = Coa.clientFID 
WHERE C.GUID = @tenantId 
ORDER BY CV.name";

            var parameters = new { tenantId = request.TenantId };
            var gr = await conn.QueryMultipleAsync(new CommandDefinition(commandText: sql, parameters: parameters, cancellationToken: cancellationToken)).ConfigureAwait(continueOnCapturedContext: false);

            // Read calls must follow the order of the SELECT statements, and charts and views come
            // back as dynamic rows whose members are the column aliases.
            var coas = gr.Read().ToList();
            var accountAreas = gr.Read<AccountAreaDto>().ToList();
            var coaViews = gr.Read().ToList();

            var coaDtos = new List<CoaDto>();
            foreach (var coa in coas)
            {
                // Each chart scans every view, so a chart with Id 5 collects all views whose CoaId
                // is 5, and views matching no loaded chart are dropped.
                var coaViewDtos = coaViews.Where(x => x.CoaId == coa.Id)
                    .Select(x => new CoaViewDto(x.Id, x.Name)).ToList();
                coaDtos.Add(new CoaDto(coa.Id, coa.Name, coa.IsMaster, coaViewDtos));
            }
            // Account areas go into the response as read, not nested under any chart.
            return new CoasResponse(coaDtos, accountAreas);
        }

    }
}
