/*
 * Resolves legacy range settings into explicit id or code lists by filtering the LegacyMasterData
 * given at construction. Each resolver filters, drops duplicates and sorts ascending, so results
 * do not depend on master-data order. Code ranges are inclusive and checked through CodeInRange,
 * where a blank bound leaves that side open.
 */
namespace Obbenix.Reporting.Application.Domain.Presets.Migration;

public sealed class LegacyPresetMigrationContext(LegacyMasterData masterData)
    : ILegacyPresetMigrationContext
{
    public int[] ResolveCostCenterIds(string codeFrom, string codeTo, bool projectsOnly) =>
        masterData.CostCenters
            .Where(cc => cc.IsProject == projectsOnly
                         && CodeInRange(cc.Code, codeFrom, codeTo))
            .Select(cc => cc.Id)
            .Distinct()
            .OrderBy(id => id)
            .ToArray();

    /// <summary>
    /// A zero bound is open: (0, 5) keeps every number up to 5 inclusive, and (0, 0) keeps all
    /// numbers.
    /// </summary>
    public int[] ResolvePartyNumbers(int numberFrom, int numberTo) =>
        masterData.PartyNumbers
            .Where(number => (numberFrom == 0 || number >= numberFrom)
                             && (numberTo == 0 || number <= numberTo))
            .Distinct()
            .OrderBy(number => number)
            .ToArray();

    // Legacy might store these as an XML property (epSelectedStatements-style) or a plain string. 
    public string[] ResolveCoaTreeItemCodes(object? accCodeFromRaw, object? accCodeToRaw)
    {
        string[] froms = LegacyStringArrayXml.Parse(accCodeFromRaw);
        string[] tos = LegacyStringArrayXml.Parse(accCodeToRaw);

        // Pair-up by index (accCodeFrom[i] -> accCodeTo[i]); an account belongs to the resulting
        // set as soon as it falls into ANY of the ranges.
        int pairCount = Math.Min(froms.Length, tos.Length);

        // For example, froms ["100", "400"] with tos ["199"] gives one pair, so account "150"
        // matches but "450" does not. With no pairs the result is empty.
        return masterData.AccountCoaItems
            .Where(item => Enumerable.Range(0, pairCount)
                .Any(i => CodeInRange(item.AccountCode, froms[i], tos[i])))
            .Select(item => item.CoaTreeItemCode)
            .Distinct(StringComparer.Ordinal)
            .OrderBy(code => code, StringComparer.Ordinal)
            .ToArray();
    }

    /// <summary>
    /// The comparison is ordinal, by character, so "9" counts as above "10".
    /// </summary>
    private static bool CodeInRange(string code, string? from, string? to) =>
        (string.IsNullOrWhiteSpace(from) || string.CompareOrdinal(code, from) >= 0)
        && (string.IsNullOrWhiteSpace(to) || string.CompareOrdinal(code, to) <= 0);
}
