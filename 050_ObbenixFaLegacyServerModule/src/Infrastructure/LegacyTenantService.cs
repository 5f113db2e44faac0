/*
 * Loads one tenant's settings through the module's query pipeline and copies them into the public
 * contract DTO. The tenant's fiscal years are included, each mapped to its own DTO in the order
 * the query returns them.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyTenantService : ILegacyTenantService
{
    private readonly ILegacyServerModule _legacyServerModule;

    public LegacyTenantService(ILegacyServerModule legacyServerModule)
    {
        _legacyServerModule = legacyServerModule;
    }

    public async Task<LegacyTenantInfoDto> GetTenantInfo(Guid tenantId, CancellationToken cancellationToken)
    {
        var info = await _legacyServerModule.Send(new GetTenantInfoQuery(tenantId), cancellationToken);
        // Arguments are positional, so their order must match the LegacyTenantInfoDto constructor.
        // Reordering same-typed flags, such as the four free-number settings, would still compile
        // but would swap values.
        return new LegacyTenantInfoDto(
            info.Name, info.Zip, info.City, info.Street, info.VatSimplified, info.VatPaymentBased,
            info.VatNumber, info.VatSwissRounded, info.SubtractPreviousVatReports,
            info.CurrencyId, info.CurrencyCode,
            info.UseDebtorFreePartyNumber, info.UseDebtorFreeInvoiceNumber,
            info.UseCreditorFreePartyNumber, info.UseCreditorFreeInvoiceNumber,
            info.FiscalYears.Select(f => new LegacyFiscalYearDto(f.Id, f.Name, f.DateFrom, f.DateUntil, f.ResultAccountId, f.DefaultBudgetId)).ToList());
    }
}
