/*
 * Fetches every VAT code belonging to one tenant, together with its rates and their start dates,
 * as a list of VatDto objects. A single joined query returns flat rows, which are then grouped by
 * vatID into one VatDto each. The connection is created and disposed within each call.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Vats;

internal sealed class GetAllVatsQueryHandler(
    ITenantDbRegistry tenantDbRegistry,
    ISqlConnectionFactory sqlConnectionFactory)
    : IRequestHandler<GetAllVatsQuery, IReadOnlyList<VatDto>>
{
    public async Task<IReadOnlyList<VatDto>> Handle(GetAllVatsQuery request, CancellationToken cancellationToken)
    {
        // The tenant id chooses the database connection string and also filters the rows by the
        // Client GUID.
        var reg = tenantDbRegistry.GetTenantRegistration(request.TenantId);
        using var conn = sqlConnectionFactory.CreateConnection(reg.DbInfo.ConnectionString);
        var cmd = new CommandDefinition(
            """
            SELECT Vat.vatID, Vat.code, Vat.description, Rate.rate, Rate.quote, 
            Rate.isInputTax, Period.dateFrom
            FROM [dbo].VAT AS Vat
            LEFT JOIN [dbo].[Client] C ON C.clientID = Vat.clientFID
            LEFT JOIN [dbo].[VatRate] Rate ON Rate.vatFID = Vat.vatID
            LEFT JOIN [dbo].[VatPeriod]  Period ON Rate.vatPeriodFID = Period.vatPeriodID
            WHERE C.GUID = @tenantId
            ORDER BY Vat.code
            """,
            new { tenantId = request.TenantId },
            cancellationToken: cancellationToken,
            flags: CommandFlags.Buffered);

        // Because of the LEFT JOINs, each VAT appears once per rate, and a VAT with no rates
        // appears once with null rate columns.
        var explodedRows = await conn
            .QueryAsync<dynamic>(cmd)
            .ConfigureAwait(false);

        var dict = new Dictionary<int, VatDto>();
        foreach(var row in explodedRows)
        {
            // Only the first row for a vatID creates the DTO; later rows only add rates to it.
            if (!dict.TryGetValue(row.vatID, out VatDto vat))
            {
                dict[row.vatID] = new VatDto(
                    row.vatID,
                    row.code ?? string.Empty, 
                    row.description ?? string.Empty, 
                    new List<VatRateDto>()
                );
            }

            // A row with no period date, such as a VAT with no rates, adds nothing, so that VAT
            // keeps an empty Rates list.
            if (row.dateFrom != null)
            {
                dict[row.vatID].Rates.Add(new VatRateDto(row.dateFrom, row.rate, row.quote, row.isInputTax));
            }
        }

        // If the tenant has no VAT rows, the result is an empty list.
        return dict.Values.ToList();
    }
}
