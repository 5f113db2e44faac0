/*
 * Reads VAT codes and VAT groups from the legacy VAT service and copies them into this module's
 * own Vat, VatRate, VatGroup and VatGroupPeriod records. The single-date lookup reuses the range
 * lookup with the same start and end date and keeps only the period that starts latest.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.Vats.Application.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Services.VatsService;

internal class VatFinder : IVatFinder
{
    private readonly ILegacyVatService vatService;

    public VatFinder(ILegacyVatService vatService)
    {
        this.vatService = vatService;
    }

    public async Task<IReadOnlyList<VatGroup>> GetVatGroups(Guid tenantId, DateOnly Date, CancellationToken cancellationToken)
    {
        // For one date the period with the greatest DateFrom wins; if the service returns no
        // periods, result is null and an empty list is returned instead.
        var result = (await GetVatGroups(tenantId, Date, Date, cancellationToken)).OrderByDescending(x => x.DateFrom).FirstOrDefault();
        return result?.VatGroups ?? [];
    }

    public async Task<IReadOnlyList<VatGroupPeriod>> GetVatGroups(Guid tenantId, DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken)
    {
        var vatGroups = await vatService.GetVatGroups(tenantId, dateFrom, dateUntil, cancellationToken);

        return [.. vatGroups.Select(period => new VatGroupPeriod(period.DateFrom, [.. period.VatGroups.Select(g => new VatGroup(g.Code, g.Description, g.VatIds, g.ActivityId))]))];
    }

    public async Task<IReadOnlyList<Vat>> GetVats(Guid tenantId, CancellationToken cancellationToken)
    {
        // Ordering by Code happens before mapping, so callers receive VATs in code order.
        var vats = (await vatService.GetVats(tenantId, cancellationToken)).OrderBy(x => x.Code);
        return [.. vats.Select(x => new Vat(x.Id, x.Code, x.Description,
            [.. x.Rates.Select(r => new VatRate(r.DateFrom, r.Rate, r.Quote, r.InputTax))]))];
    }
}
