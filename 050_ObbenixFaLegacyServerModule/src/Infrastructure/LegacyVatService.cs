/*
 * Reads a tenant's VAT codes and VAT groups through the module's query pipeline and reshapes them
 * into contract DTOs. Each call sends one query and maps the whole result into lists, so nothing
 * deferred reaches the caller.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Vats;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyVatService : ILegacyVatService
{
    private readonly ILegacyServerModule _legacyServerModule;

    public LegacyVatService(ILegacyServerModule legacyServerModule)
    {
        _legacyServerModule = legacyServerModule;
    }

    /// <summary>
    /// Each code's rates are sorted ascending by DateFrom, and that date is cut to a DateOnly,
    /// dropping any time of day. The rate with the earliest start therefore comes first, whatever
    /// order the query returned.
    /// </summary>
    public async Task<IReadOnlyList<LegacyVatDto>> GetVats(Guid tenantId, CancellationToken cancellationToken)
    {
        var result = await _legacyServerModule.Send(new GetAllVatsQuery(tenantId), cancellationToken);
        return result.Select(x => new LegacyVatDto(
            x.Id,
            x.Code,
            x.Description,
            x.Rates.OrderBy(r => r.DateFrom)
               .Select(r => new LegacyVatRateDto(
                   DateOnly.FromDateTime(r.DateFrom),
                   r.Rate,
                   r.Quote,
                   r.InputTax))
               .ToList()))
            .ToList();
    }

    /// <summary>
    /// Periods, and the groups within each period, keep the order the query returned them in;
    /// nothing is sorted here.
    /// </summary>
    public async Task<IReadOnlyList<LegacyVatGroupPeriodDto>> GetVatGroups(Guid tenantId, DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken)
    {
        var result = await _legacyServerModule.Send(new GetAllVatGroupsQuery(tenantId, dateFrom, dateUntil), cancellationToken);
        return result.Select(period => new LegacyVatGroupPeriodDto(
            period.DateFrom,
            period.VatGroups.Select(g => new LegacyVatGroupDto(
                g.Code,
                g.Description,
                g.VatIds,
                g.ActivityId))
            .ToList()))
            .ToList();
    }
}
