/*
 * Builds a VAT return from per-group amounts whose codes have the form "g_<number>", and looks
 * groups up by numeric code. Create keeps only codes of that form, sorts and copies them, and
 * negates groups 235, 415 and 420. It then derives 289, 299, 399, 479, 500 and 510 in that order,
 * each read from the list as the earlier steps left it. The private constructor indexes the final
 * sorted list, and the named properties read from that index. VatReportTransactionGroups flips the
 * sign of VAT amounts for the five input-tax codes.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.Calculations;
using Obbenix.Fa.Vats.Domain.Read.VatGroups;

namespace Obbenix.Fa.Vats.Domain.Read.VatReports;

public sealed class VatReport
{
    /// <summary>
    /// Built once in the constructor from Groups; ToDictionary throws if two groups share a code,
    /// so Create must leave every code unique.
    /// </summary>
    private readonly IReadOnlyDictionary<string, VatGroupAmount> _groupsByCode;

    private VatReport(IReadOnlyList<VatGroupAmount> groups)
    {
        Groups = groups;
        _groupsByCode = groups.ToDictionary(group => group.Code);
    }

    public IReadOnlyList<VatGroupAmount> Groups { get; }

    public VatGroupAmount TotalTurnover => GetOptionalGroup(289);
    public VatGroupAmount TaxableTurnover => GetOptionalGroup(299);
    public VatGroupAmount SalesTaxTotal => GetOptionalGroup(399);
    public VatGroupAmount InputTaxTotal => GetOptionalGroup(479);

    /// <summary>
    /// Recoverable wins whenever its amount is not Empty; with no group 510, or an Empty one,
    /// Payable is returned, which may itself be the empty default from GetOptionalGroup.
    /// </summary>
    public VatGroupAmount FinalVatResult =>
        Recoverable.Amount != Amount.Empty
            ? Recoverable
            : Payable;

    public VatGroupAmount Payable => GetOptionalGroup(500);
    public VatGroupAmount Recoverable => GetOptionalGroup(510);

    public static VatReport Create(
        IEnumerable<VatGroupAmount> groups,
        bool simplified,
        bool swissRounding,
        bool use510Group = false,
        bool keepAllComputedGroups = false)
        => Create(
            VatReportGroupCollection.FromVatGroupAmounts(groups),
            simplified,
            swissRounding,
            use510Group,
            keepAllComputedGroups);

    public static VatReport Create(
        VatReportGroupCollection groups,
        bool simplified,
        bool swissRounding,
        bool use510Group = false,
        bool keepAllComputedGroups = false)
    {
        // Codes not of the "g_<int>" form are dropped here, which is what lets ParseCode run below
        // without throwing.
        var groupList = groups.ToVatGroupAmounts()
            .Where(group => group.Code.StartsWith("g_") &&
                            int.TryParse(group.Code[2..], out _))
            .OrderBy(group => ParseCode(group.Code))
            .Select(CloneGroup)
            .ToList();

        // Only the first group with each code is negated, before any total is derived, so later
        // sums see the flipped values; e.g. a 415 of 30 reaches Create479 as -30, and subtracting
        // it adds 30.
        InvertGroup(groupList, 235);
        InvertGroup(groupList, 415);
        InvertGroup(groupList, 420);

        // keepAllComputedGroups writes every derived total, zero ones included; otherwise a zero
        // result is not written.
        Action<IList<VatGroupAmount>, VatGroupAmount> addDerived = keepAllComputedGroups ? AddOrReplace : AddOrReplaceIfNotZero;

        // Order matters: Create500 and Create510 read 399 and 479 from groupList, so those must be
        // written first; if a 399 or 479 result is zero and so not written, an input group with
        // that code is read instead.
        addDerived(groupList, Create289(groupList, swissRounding));
        addDerived(groupList, Create299(groupList, swissRounding));
        addDerived(groupList, Create399(groupList, simplified, swissRounding));
        addDerived(groupList, Create479(groupList, simplified, swissRounding));
        // Without keepAllComputedGroups, a zero result is not written, so a 500 or 510 group
        // already in the input keeps its amount.
        addDerived(groupList, Create500(groupList, simplified, swissRounding, use510Group));
        addDerived(groupList, Create510(groupList, simplified, swissRounding, use510Group));

        // Sorted again because derived groups that were not already present were appended at the
        // end.
        return new VatReport(groupList.OrderBy(group => ParseCode(group.Code)).ToArray());
    }

    public VatGroupAmount GetGroup(int code)
    {
        if (!_groupsByCode.TryGetValue(ToCode(code), out var group))
        {
            throw new KeyNotFoundException($"VAT report group '{code}' was not found.");
        }

        return group;
    }

    public bool TryGetGroup(int code, out VatGroupAmount group)
        => _groupsByCode.TryGetValue(ToCode(code), out group!);

    /// <summary>
    /// The default is built anew on each call and never stored, so it does not appear in Groups.
    /// </summary>
    private VatGroupAmount GetOptionalGroup(int code)
        => _groupsByCode.GetValueOrDefault(ToCode(code))
           ?? new VatGroupAmount(ToCode(code), 0, Amount.Empty);

    private static VatGroupAmount Create289(IEnumerable<VatGroupAmount> groups, bool swissRounding)
    {
        var amount = GetAmount(groups, code => code is >= 220 and <= 280).Round(swissRounding);

        return CreateGroup(289, 0, amount);
    }

    private static VatGroupAmount Create299(IEnumerable<VatGroupAmount> groups, bool swissRounding)
    {
        // Recomputes 289 instead of reading the stored group; e.g. 200 = 1000 with 220 to 280
        // summing to 150 gives 850, and only the 289 part is rounded.
        var amount = GetAmount(groups, 200) - Create289(groups, swissRounding).Amount;

        return CreateGroup(299, 0, amount);
    }

    private static VatGroupAmount Create399(
        IEnumerable<VatGroupAmount> groups,
        bool simplified,
        bool swissRounding)
    {
        // Simplified covers 300-339 and 350-389, so it counts 320-329 and skips 340-349; the other
        // branch covers 300-319 and 330-389, the reverse.
        var amount = simplified
            ? groups.Where(group => IsInRange(group.Code, 300, 339) ||
                                    IsInRange(group.Code, 350, 379) ||
                                    IsInRange(group.Code, 380, 389))
                .Aggregate(Amount.Empty, (current, group) => current + group.Amount)
            : GetAmount(groups, code => code is >= 300 and <= 319 or >= 330 and <= 389);

        return CreateGroup(399, 0, amount.Round(swissRounding));
    }

    private static VatGroupAmount Create479(
        IEnumerable<VatGroupAmount> groups,
        bool simplified,
        bool swissRounding)
    {
        // Simplified counts only 400 and 405; otherwise 410 is added and 415 and 420, already
        // negated, are subtracted.
        var amount = simplified
            ? GetAmount(groups, 400) + GetAmount(groups, 405)
            : GetAmount(groups, 400) +
              GetAmount(groups, 405) +
              GetAmount(groups, 410) -
              GetAmount(groups, 415) -
              GetAmount(groups, 420);

        return CreateGroup(479, 0, amount.Round(swissRounding));
    }

    private static VatGroupAmount Create500(
        IEnumerable<VatGroupAmount> groups,
        bool simplified,
        bool swissRounding,
        bool use510Group)
    {
        var finalAmount = CalculateFinalAmount(groups, swissRounding);
        // Example: 399 = 1000 and 479 = 1200 give a final amount of -200; with use510Group it
        // passes through PositiveOrZero, without it 500 carries -200 as is.
        var amount = use510Group
            ? finalAmount.PositiveOrZero()
            : finalAmount;
        return CreateGroup(500, 0, amount);
    }

    private static VatGroupAmount Create510(
        IEnumerable<VatGroupAmount> groups,
        bool simplified,
        bool swissRounding,
        bool use510Group)
    {
        var finalAmount = CalculateFinalAmount(groups, swissRounding);
        // The final amount is negated, so a surplus of input tax (final -200) reaches
        // PositiveOrZero as 200; without use510Group the group is Empty and, unless
        // keepAllComputedGroups is set, not written.
        var amount = use510Group
            ? (-finalAmount).PositiveOrZero()
            : Amount.Empty;
        return CreateGroup(510, 0, amount);
    }

    private static VatGroupAmount CloneGroup(VatGroupAmount group)
        => new(group.Code, group.Rate, group.Amount);

    private static void InvertGroup(IList<VatGroupAmount> groups, int code)
    {
        var item = groups
            .Select((group, index) => new { group, index })
            .FirstOrDefault(x => ParseCode(x.group.Code) == code);

        if (item is null)
        {
            return;
        }

        groups[item.index] = item.group with { Amount = -item.group.Amount };
    }

    private static Amount CalculateFinalAmount(IEnumerable<VatGroupAmount> groups, bool swissRounding)
        => (GetAmount(groups, 399) - GetAmount(groups, 479)).Round(swissRounding);

    private static Amount GetAmount(IEnumerable<VatGroupAmount> groups, int code)
        => GetAmount(groups, parsedCode => parsedCode == code);

    private static Amount GetAmount(IEnumerable<VatGroupAmount> groups, Func<int, bool> predicate)
        => groups.Where(group => predicate(ParseCode(group.Code)))
            .Aggregate(Amount.Empty, (current, group) => current + group.Amount);

    private static void AddOrReplace(
        IList<VatGroupAmount> groups,
        VatGroupAmount derivedGroup)
    {
        // Matches on the full code string; a match is replaced in its slot so the group keeps its
        // position, otherwise the group is appended.
        var item = groups
            .Select((group, index) => new { group, index })
            .FirstOrDefault(x => x.group.Code == derivedGroup.Code);

        if (item is not null)
        {
            groups[item.index] = derivedGroup;
            return;
        }

        groups.Add(derivedGroup);
    }

    private static void AddOrReplaceIfNotZero(
        IList<VatGroupAmount> groups,
        VatGroupAmount derivedGroup)
    {
        if (derivedGroup.Amount == Amount.Empty)
        {
            return;
        }

        AddOrReplace(groups, derivedGroup);
    }

    private static VatGroupAmount CreateGroup(int code, decimal rate, Amount amount)
        => new(ToCode(code), rate, amount);

    private static string ToCode(int code) => $"g_{code}";

    /// <summary>
    /// Skips a two-character prefix and throws on a non-numeric rest; every caller here passes
    /// codes filtered in Create or built by ToCode.
    /// </summary>
    private static int ParseCode(string code) => int.Parse(code[2..]);
    private static bool IsInRange(string code, int fromCode, int toCode)
    {
        var codeNumber = ParseCode(code);
        return codeNumber >= fromCode && codeNumber <= toCode;
    }
}

public static class VatReportTransactionGroups
{
    private static readonly HashSet<string> InputTaxGroupCodes = new()
    {
        "g_400",
        "g_405",
        "g_410",
        "g_415",
        "g_420"
    };

    public static bool IsInputTaxGroup(string code) => InputTaxGroupCodes.Contains(code);

    /// <summary>
    /// Only the input-tax codes are negated: ("g_405", 80) gives -80, while ("g_399", 80) stays 80;
    /// "405" without the prefix is not matched.
    /// </summary>
    public static decimal ToPostingSignedVatAmount(string code, decimal vatAmount)
        => IsInputTaxGroup(code) ? -vatAmount : vatAmount;
}
