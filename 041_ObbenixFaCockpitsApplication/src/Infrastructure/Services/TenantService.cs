/*
 * Converts the legacy tenant record into a TenantInfo holding the name, address and fiscal years.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Contracts;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Services;

internal class TenantService : ITenantService
{
    private readonly ILegacyTenantService _tenantService;

    public TenantService(
        ILegacyTenantService tenantService)
    {
        _tenantService = tenantService;
    }

    public async Task<TenantInfo> GetTenantInfo(System.Guid tenantId, CancellationToken cancellationToken)
    {
        var info = await _tenantService.GetTenantInfo(tenantId, cancellationToken);
        // Fiscal year bounds are turned into DateTime values at midnight, so DateUntil carries the
        // start of that date. The result account and default budget ids pass through unchanged.
        return new TenantInfo(
            info.Name,
            info.Zip,
            info.City,
            info.Street,
            info.FiscalYears.Select(x => new FiscalYear(x.Id, x.Name, x.DateFrom.ToDateTime(TimeOnly.MinValue), x.DateUntil.ToDateTime(TimeOnly.MinValue), x.ResultAccountId, x.DefaultBudgetId)).ToList());
    }
}
