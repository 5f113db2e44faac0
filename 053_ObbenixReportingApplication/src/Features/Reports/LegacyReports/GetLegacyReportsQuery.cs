/*
 * Lists the legacy reports of one tenant for a user. The handler reads the tenant's identity from
 * the registry, forces the execution context onto that tenant, and then asks the reports query for
 * that tenant's reports, filtered by the requested report types and language. Presets, the hidden
 * and visibility checks and the web report whitelist are all turned off. Each item is reduced to
 * its id, title, type and favorite flag, and the list is sorted by title.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Reports.LegacyReports;

public record GetLegacyReportsQuery(Guid TenantId, string UserId, IReadOnlyList<int> ReportTypes,string LanguageCode) 
    : ITenantQuery<IReadOnlyList<LegacyReportDto>>;


// ---------------------------------------------------------------------------
// DTO
// ---------------------------------------------------------------------------
public record LegacyReportDto(
    Guid Id,
    string Name,
    int ReportType,
    bool IsFavorite);

// ---------------------------------------------------------------------------
// Handler
// ---------------------------------------------------------------------------
internal sealed class GetLegacyReportsQueryHandler : IRequestHandler<GetLegacyReportsQuery, IReadOnlyList<LegacyReportDto>>
{
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly IForcableExecutionContextAccessor _executionContextAccessor;
    private readonly IReportsQuery _reportsQuery;

    public GetLegacyReportsQueryHandler(
        IForcableExecutionContextAccessor executionContextAccessor,
        ITenantDbRegistry tenantDbRegistry,
        IReportsQuery reportsQuery)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _executionContextAccessor = executionContextAccessor;
        _reportsQuery = reportsQuery;
    }

    public async Task<IReadOnlyList<LegacyReportDto>> Handle(
        GetLegacyReportsQuery request,
        CancellationToken cancellationToken)
    {
        var tenant = _tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity;
        // This is set before the reports query runs, so any tenant-aware code that the query
        // reaches works with the requested tenant.
        _executionContextAccessor.ForceCurrentTenant(request.TenantId);

        // ToArray copies the requested report types into the array-typed option.
        var options = new ReportsQueryOptions
        {
            ReportTypes = request.ReportTypes.ToArray(),
            LanguageCode = request.LanguageCode,
            WithPresets = false,                  
            CheckHiddenAndVisibility = false,  
            AllowWebReportWhitelist = false
        };

        var items = await _reportsQuery.GetReportsForTenantAsync(
            tenant,
            request.UserId,
            options,
            cancellationToken);

        // A null title becomes an empty string, so it sorts first. For example, the titles null,
        // "B" and "A" come out as "", "A" and "B".
        return items
            .Select(x => new LegacyReportDto(
                Id: x.Id,
                Name: x.Title ?? "",
                ReportType: x.ReportType,
                IsFavorite: x.IsFavorite))
            .OrderBy(x => x.Name)
            .ToList();
    }
}
