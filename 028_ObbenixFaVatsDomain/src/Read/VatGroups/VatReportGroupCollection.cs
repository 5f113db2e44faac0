/*
 * Holds VAT report groups merged so that each code appears once, sorted by code, together with the
 * set of codes defined for the period, even when their amount is empty. It is built either from
 * saved group amounts or from account amounts resolved against the VAT group definitions of each
 * date. Subtract negates another collection's groups and merges them into this one.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatGroups;

public sealed class VatReportGroupCollection
{
    private readonly IReadOnlyList<VatReportGroup> _groups;
    private readonly HashSet<string> _availableCodes;

    private VatReportGroupCollection(IReadOnlyList<VatReportGroup> groups, IEnumerable<string> availableCodes)
    {
        _groups = groups;
        _availableCodes = availableCodes.ToHashSet();
    }

    public static VatReportGroupCollection FromVatGroupAmounts(IEnumerable<VatGroupAmount> vatGroupAmounts)
    {
        var vatGroupAmountsArray = vatGroupAmounts.ToArray();

        return new VatReportGroupCollection(
            MergeByCode(vatGroupAmountsArray.Select(VatReportGroup.Create)),
            vatGroupAmountsArray.Select(group => group.Code));
    }
    /// <summary>
    /// The available codes are the codes of every VAT group resolved for any date, not only those
    /// with an amount.
    /// </summary>
    public static VatReportGroupCollection FromVatAccountAmounts(
        VatDefinitionResolver vatDefinitionResolver,
        IEnumerable<VatAccountAmount> vatAccountAmounts,
        bool isSimplified)
    {
        var vatAccountAmountsArray = vatAccountAmounts.ToArray();

        // VAT group definitions are looked up once per distinct date. Each definition set is then
        // matched only with the account amounts of that date, and MergeByCode joins same-code
        // groups across dates.
        var vatGroupsByDate = vatAccountAmountsArray
            .Select(vatAccountAmount => vatAccountAmount.Date)
            .Distinct()
            .ToDictionary(
                date => date,
                vatDefinitionResolver.GetVatGroups);

        // Groups with an empty amount are dropped here, but their codes stay available, so a later
        // Subtract still accepts them.
        return new VatReportGroupCollection(
            MergeByCode(
                vatGroupsByDate.SelectMany(kvp => kvp.Value.Select(vatGroup =>
                        VatReportGroup.Create(vatGroup,
                            vatAccountAmountsArray.Where(vatAccountAmount => vatAccountAmount.Date == kvp.Key),
                            isSimplified)))
                    .Where(group => group.Amount != Amount.Empty)),
            vatGroupsByDate.Values.SelectMany(groups => groups).Select(group => group.Code));
    }

    public VatReportGroupCollection Subtract(VatReportGroupCollection other)
    {
        // Empty groups of the other collection are ignored, so they never trigger the unknown-code
        // error.
        var existingOtherGroups = other._groups
            .Where(group => group.Amount != Amount.Empty)
            .ToArray();

        var unexpectedCode = existingOtherGroups
            .Select(group => group.Code)
            .FirstOrDefault(code => !_availableCodes.Contains(code));

        if (unexpectedCode is not null)
        {
            throw new InvalidOperationException(
                $"VAT report group '{unexpectedCode}' does not exist in current period and cannot be subtracted.");
        }

        // Concat puts this collection's group first in each code's Aggregate. Empty amounts are
        // filtered before merging, so a code whose amounts cancel stays with a zero amount.
        return new VatReportGroupCollection(
            MergeByCode(
                _groups
                    .Concat(existingOtherGroups.Select(group => group.Negate()))
                    .Where(group => group.Amount != Amount.Empty)),
            _availableCodes);
    }
    public IReadOnlyList<VatGroupAmount> ToVatGroupAmounts()
    {
        return _groups.Select(group => group.ToVatGroupAmount())
            .ToArray();
    }

    private static IReadOnlyList<VatReportGroup> MergeByCode(IEnumerable<VatReportGroup> groups)
    {
        // Every grouping has at least one element, so Aggregate without a seed always has a value
        // to start from.
        return groups.GroupBy(group => group.Code)
            .Select(grouping => grouping.Aggregate((current, next) => current.Merge(next)))
            .OrderBy(group => group.Code)
            .ToArray();
    }

    /// <summary>
    /// Shared instance with no groups and no available codes.
    /// </summary>
    public static VatReportGroupCollection Empty { get; } = new([], []);
}
