/*
 * Resolves VAT codes to the type and rate in effect on a given date. It combines base Vat records,
 * dated definition rates per VAT id and dated VAT group snapshots. The constructor indexes vats by
 * id, sorts each id's rates by DateFrom and sorts the group dates. Both dated lookups pick the
 * latest entry on or before the date, or the earliest entry when the date precedes them all.
 * GetVatGroups caches resolved groups per date in a mutable dictionary, so an instance carries
 * state across calls.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read;

public sealed class VatDefinitionResolver
{
    private readonly IReadOnlyDictionary<int, Vat> _vatsById;
    private readonly IReadOnlyDictionary<int, IReadOnlyList<VatDefinitionRate>> _vatDefinitionRatesByVatId;
    private readonly IReadOnlyDictionary<Date, IReadOnlyList<VatGroup>> _vatGroupsByDate;
    private readonly IReadOnlyList<Date> _vatGroupDates;
    private readonly Dictionary<Date, IReadOnlyList<VatGroup>> _resolvedVatGroupsByDate = new();

    public VatDefinitionResolver(
        IEnumerable<Vat> vats,
        IReadOnlyDictionary<int, IReadOnlyList<VatDefinitionRate>> vatDefinitionRatesByVatId,
        IReadOnlyDictionary<Date, IReadOnlyList<VatGroup>> vatGroupsByDate)
    {
        // ToDictionary throws if two vats share an Id.
        _vatsById = vats.ToDictionary(x => x.Id);
        _vatDefinitionRatesByVatId = vatDefinitionRatesByVatId
            .ToDictionary(
                x => x.Key,
                x => (IReadOnlyList<VatDefinitionRate>)x.Value.OrderBy(rate => rate.DateFrom).ToArray());
        _vatGroupsByDate = vatGroupsByDate;
        _vatGroupDates = vatGroupsByDate.Keys.OrderBy(x => x).ToArray();
    }

    public Vat ResolveVat(Vat vat, Date date)
    {
        // Only AcquisitionTax is passed as an override, so that type survives any definition rate.
        // Every other type comes from the rate or the vat.
        return ResolveVat(
            vat.Id,
            date,
            vat.Type == VatType.AcquisitionTax ? VatType.AcquisitionTax : null,
            vat);
    }

    public VatDefinitionRate? GetEffectiveDefinitionRate(Vat vat, Date date)
    {
        return GetEffectiveDefinitionRate(vat.Id, date);
    }

    public IReadOnlyList<VatDefinitionRate> GetVatDefinitionRates(Vat vat)
    {
        return _vatDefinitionRatesByVatId.TryGetValue(vat.Id, out var rates)
            ? rates
            : [];
    }

    // Uses the latest VAT group date on or before the given date, or the earliest group date if none precedes it.
    public IReadOnlyList<VatGroup> GetVatGroups(Date date)
    {
        // The cache key is the exact date, so two dates that fall under the same group snapshot
        // are resolved and stored separately.
        if (_resolvedVatGroupsByDate.TryGetValue(date, out var cachedGroups))
        {
            return cachedGroups;
        }

        // For example, with group dates 2020-01-01 and 2023-01-01, the date 2022-05-10 picks
        // 2020-01-01, and 2019-03-01 also picks 2020-01-01 as the earliest.
        var effectiveDate = _vatGroupDates
                                .Where(groupDate => groupDate <= date)
                                .OrderByDescending(groupDate => groupDate)
                                .FirstOrDefault()
                            ?? _vatGroupDates.FirstOrDefault();

        // Only an empty set of group dates can reach this throw, since any loaded date yields a
        // key that exists.
        if (effectiveDate is null || !_vatGroupsByDate.TryGetValue(effectiveDate, out var vatGroups))
        {
            throw new InvalidOperationException($"VAT groups are not loaded for date '{date.Value:yyyy-MM-dd}'.");
        }

        // Each member vat is resolved for the requested date, so the cached groups carry the types
        // and rates in effect then.
        var resolvedGroups = vatGroups
            .Select(vatGroup => new VatGroup(
                vatGroup.Code,
                vatGroup.Vats.Select(vat => ResolveVat(vat, date)).ToArray()))
            .ToArray();

        _resolvedVatGroupsByDate[date] = resolvedGroups;

        return resolvedGroups;
    }

    public bool BelongsToGroup(string code, Vat vat, Date date)
    {
        // Several groups may share a code, and a match in any one of them is enough.
        return GetVatGroups(date).Where(group => group.Code == code).Any(group => group.ContainsVat(vat.Id));
    }

    public bool BelongsToGroup(IEnumerable<string> codes, Vat vat, Date date)
    {
        return codes.Any(code => BelongsToGroup(code, vat, date));
    }

    private Vat ResolveVat(
        int vatId,
        Date date,
        VatType? overrideType,
        Vat? fallbackVat = null)
    {
        var definitionRate = GetEffectiveDefinitionRate(vatId, date);
        // The stored definition is preferred over the caller's vat. If neither exists, Vat.None is
        // used.
        var vat = _vatsById.TryGetValue(vatId, out var definitionVat)
            ? definitionVat
            : fallbackVat ?? Vat.None;

        // The type is chosen in this order: override, then definition rate, then the vat's own
        // type. The rate has no override.
        var type = overrideType ?? definitionRate?.Type ?? vat.Type;
        var rate = definitionRate?.VatRate ?? vat.Rate;

        // The with expression creates a copy, so the vat held in the dictionary keeps its original
        // type and rate.
        return vat with
        {
            Type = type,
            Rate = rate
        };
    }

    private VatDefinitionRate? GetEffectiveDefinitionRate(int vatId, Date date)
    {
        if (!_vatDefinitionRatesByVatId.TryGetValue(vatId, out var rates))
        {
            return null;
        }

        // Rates are already sorted ascending, so FirstOrDefault on the fallback gives the earliest
        // rate when the date precedes every DateFrom.
        return rates
            .Where(rate => rate.DateFrom <= date)
            .OrderByDescending(rate => rate.DateFrom)
            .FirstOrDefault()
            ?? rates.FirstOrDefault();
    }
}
