/*
 * Adapts the legacy tenant service to ITenantService by fetching a tenant's info and mapping its
 * fiscal years into FiscalYear value objects.
 */
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Fa.LegacyServer.Contracts;

namespace Obbenix.Reporting.Application.Infrastructure.Services;

public class TenantService : ITenantService
{
    private readonly ILegacyTenantService tenantService;

    public TenantService(ILegacyTenantService tenantService)
    {
        this.tenantService = tenantService;
    }
        
    public async Task<IReadOnlyList<FiscalYear>> GetFiscalYears(Guid tenantId, CancellationToken cancellationToken)
    {
        var tenantInfo = await tenantService.GetTenantInfo(tenantId, cancellationToken);

        // The order follows the legacy list, and each entry's id and date range are passed
        // unchanged to FiscalYear.Of.
        return tenantInfo.FiscalYears
            .Select(x => FiscalYear.Of(x.Id, x.DateFrom, x.DateUntil)).ToList();
    }
}
