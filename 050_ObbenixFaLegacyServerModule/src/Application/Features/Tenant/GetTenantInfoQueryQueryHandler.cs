/*
 * Loads a tenant's company settings and its fiscal years from that tenant's own database with a
 * single Dapper query. The query returns one row per fiscal year, ordered by start date. The
 * handler builds the DTO from the first row and collects every row's fiscal year into a list that
 * the DTO holds.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

internal sealed class GetTenantInfoQueryQueryHandler : IRequestHandler<GetTenantInfoQuery, TenantInfoDto>
{
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ISqlConnectionFactory _sqlConnectionFactory;

    public GetTenantInfoQueryQueryHandler(ITenantDbRegistry tenantDbRegistry, ISqlConnectionFactory sqlConnectionFactory)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _sqlConnectionFactory = sqlConnectionFactory;
    }

    public async Task<TenantInfoDto> Handle(GetTenantInfoQuery request, CancellationToken cancellationToken)
    {
        // LEFT JOINs keep the client row even without fiscal years, defaults or currency. IsNull
        // turns missing default flags into 0.
        var query = @"SELECT C.name as Name,
C.zip as Zip,
C.city as City,
C.street as Street,
C.vatSimplefied as VatSimplified,
C.vatPaymentBased as VatPaymentBased,
C.vatNumber as VatNumber, 
C.isVatSwissRounded as VatSwissRounded,
F.fiscalYearId as FiscalYearId,
F.name as FiscalYearName,
F.dateFrom as DateFrom,
F.dateUntil as DateUntil,
F.resultAccountFID as ResultAccountId,
F.defBudgetFID as DefaultBudgetId,
CUR.currencyID as CurrencyId,
CUR.isoCode as CurrencyCode,
C.vatSubtractPeriods as SubtractPreviousVatReports,
IsNull(D.useDebtorFreePartyNum, 0) as UseDebtorFreePartyNumber,
IsNull(D.useDebtorFreeInvoiceNum, 0) as UseDebtorFreeInvoiceNumber,
IsNull(D.useCreditorFreePartyNum, 0) as UseCreditorFreePartyNumber,
IsNull(D.useCreditorFreeInvoiceNum, 0) as UseCreditorFreeInvoiceNumber
FROM [dbo].Client AS C
LEFT JOIN [dbo].FiscalYear F ON F.clientFID = C.clientID 
LEFT JOIN [dbo].IsDefault D ON D.clientFID = C.clientID 
LEFT JOIN [dbo].Currency CUR ON CUR.currencyID = D.defCurrencyFID
WHERE C.GUID = @tenantId
ORDER BY F.dateFrom";

        // The connection string comes from the registration for the requested tenant, so each
        // tenant is queried in its own database.
        var connectionString = _tenantDbRegistry.GetTenantRegistration(request.TenantId).DbInfo.ConnectionString;

		using var connection = _sqlConnectionFactory.CreateConnection(connectionString);

        // Rows come back as dynamic objects, so their column aliases must match the property names
        // read below.
        var result = await connection.QueryAsync(new CommandDefinition(query, new { tenantId = request.TenantId }, cancellationToken: cancellationToken)).ConfigureAwait(false);

        TenantInfoDto tenantInfo = null!;
        var fiscalYears = new List<FiscalYear>();

		foreach (var row in result)
        {
            // Client columns repeat on every row, so only the first row creates the DTO. The same
            // list instance it receives is filled on later iterations.
            if (tenantInfo == null)
            {
                tenantInfo = new TenantInfoDto(
                    row.Name,
                    row.Zip,
                    row.City,
                    row.Street,
                    row.VatSimplified,
                    row.VatPaymentBased,
                    row.VatNumber,
                    row.VatSwissRounded,
                    row.CurrencyId ?? 0,
                    row.CurrencyCode ?? string.Empty,
                    row.SubtractPreviousVatReports,
                    row.UseDebtorFreePartyNumber,
                    row.UseDebtorFreeInvoiceNumber,
                    row.UseCreditorFreePartyNumber,
                    row.UseCreditorFreeInvoiceNumber,
                    fiscalYears
                );
            }

            // FiscalYearId is null only when the join found no fiscal year. For example, a client
            // without fiscal years yields one row and an empty list.
            if (row.FiscalYearId != null)
                fiscalYears.Add(new FiscalYear(row.FiscalYearId, row.FiscalYearName, DateOnly.FromDateTime(row.DateFrom), DateOnly.FromDateTime(row.DateUntil), row.ResultAccountId, row.DefaultBudgetId));
        }

        // If no client matches the GUID, the loop never runs and tenantInfo is still null.
        return tenantInfo;
    }
}
