/*
 * Fetches tenant settings from the legacy tenant service and copies them into a TenantInfo,
 * including address, VAT options, currency, numbering flags and fiscal years.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.Vats.Application.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Services.TenantService;

internal class TenantService : ITenantService
{
    private readonly ILegacyTenantService legacyTenantService;

    public TenantService(ILegacyTenantService tenantService)
    {
        legacyTenantService = tenantService;
    }

    public async Task<TenantInfo> GetTenantInfo(Guid tenantId, CancellationToken cancellationToken)
    {
        LegacyTenantInfoDto dto = await legacyTenantService.GetTenantInfo(tenantId, cancellationToken);
        // The tenantId argument becomes the TenantInfo id instead of a value read from the DTO.
        // Each fiscal year is copied into a TenantFiscalYearInfo in an eagerly built list.
        return new TenantInfo(tenantId, dto.Name, dto.Zip, dto.City, dto.Street,
            dto.VatSimplified, dto.VatPaymentBased, dto.VatNumber, dto.VatSwissRounded, dto.SubtractPreviousVatReports,
            dto.CurrencyId, dto.CurrencyCode,
            dto.UseDebtorFreePartyNumber, dto.UseDebtorFreeInvoiceNumber, dto.UseCreditorFreePartyNumber, dto.UseCreditorFreeInvoiceNumber,
            dto.FiscalYears.Select(f => new TenantFiscalYearInfo(f.Id, f.Name, f.DateFrom, f.DateUntil, f.ResultAccountId, f.DefaultBudgetId)).ToList());
    }
}
