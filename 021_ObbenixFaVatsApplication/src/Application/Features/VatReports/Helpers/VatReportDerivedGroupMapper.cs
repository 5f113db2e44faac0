/*
 * Splits the incoming group amounts by whether their code is "g_" followed by an integer. The
 * numeric ones go through VatReport.Create with all computed groups kept, and each resulting
 * amount is Swiss-rounded when asked. The others are appended as they came, and the combined list
 * is sorted by code.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.VatReports;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;

using VatGroupAmount = Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount;
using VatReport = Obbenix.Fa.Vats.Domain.Read.VatReports.VatReport;

internal static class VatReportDerivedGroupMapper
{
    /// <summary>
    /// These codes are compared with the number after "g_" (for example "g_299" matches 299), and
    /// amounts with them are never Swiss-rounded.
    /// </summary>
    private static readonly HashSet<int> DerivedTotalCodes = [289, 299, 399, 479, 500, 510];

    public static IReadOnlyList<VatGroupAmount> PrepareReportGroups(
        IReadOnlyList<VatGroupAmount> groupAmounts,
        bool simplified,
        bool swissRounding)
    {
        // Each code is parsed once here so that the two filters below split on the same result.
        var parsedGroups = groupAmounts
            .Select(groupAmount => new
            {
                GroupAmount = groupAmount,
                IsNumeric = TryParseCode(groupAmount.Code, out var code),
                Code = code
            })
            .ToArray();

        var visibleGroups = parsedGroups
            .Where(x => x.IsNumeric)
            .Select(x => x.GroupAmount)
            .ToArray();

        var supportedComputedGroups = parsedGroups
            .Where(x => !x.IsNumeric)
            .Select(x => x.GroupAmount);

        // The sort is by the code string, so "g_1000" comes before "g_200".
        return VatReport.Create(visibleGroups, simplified, swissRounding, keepAllComputedGroups: true).Groups
                .Select(group => new VatGroupAmount(
                    group.Code,
                    group.Rate,
                    ApplyDisplayGrouping(group, swissRounding)))
                .ToArray()
            .Concat(supportedComputedGroups)
            .OrderBy(x => x.Code)
            .ToArray();
    }

    private static bool TryParseCode(string code, out int result)
    {
        result = 0;
        // "g_12" gives true and 12; "g_" or "x12" give false and 0.
        return code.StartsWith("g_")
            && int.TryParse(code.AsSpan(2), out result);
    }

    private static Amount ApplyDisplayGrouping(VatGroupAmount group, bool swissRounding)
    {
        // The amount is returned unchanged if rounding is off, the code is not numeric, or the
        // code is in the excluded set.
        if (!swissRounding || !TryParseCode(group.Code, out var code) || DerivedTotalCodes.Contains(code))
        {
            return group.Amount;
        }

        return group.Amount.Round(isSwissRounding: true);
    }
}
