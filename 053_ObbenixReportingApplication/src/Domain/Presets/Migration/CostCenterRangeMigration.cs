namespace Obbenix.Reporting.Application.Domain.Presets.Migration;

/// <summary>
/// The legacy report designer stored the costCenter filter as a code range or a list of codes.
///
/// The new designer uses a set of ids and an all-flag. A pair of legacy codes is resolved
/// into the list of cost center ids of the range.
/// </summary>
internal static class CostCenterRangeMigration
{
    public static void Apply(IDictionary<string, object> legacyValues, ILegacyPresetMigrationContext context, bool projectsOnly)
    {
        var codeFrom = legacyValues.TryGetValue("costCenterCodeFrom", out var rawFrom) ? rawFrom?.ToString() : null;
        var codeTo = legacyValues.TryGetValue("costCenterCodeTo", out var rawTo) ? rawTo?.ToString() : null;

        // All legacy keys are removed in any case, so the result never mixes legacy and new filter
        // fields.
        legacyValues.Remove("costCenterCodeFrom");
        legacyValues.Remove("costCenterCodeTo");
        legacyValues.Remove("costCenterCodes");

        // Only a blank from and a blank to together select all cost centers; one code alone is
        // still resolved as a range.
        if (string.IsNullOrWhiteSpace(codeFrom) && string.IsNullOrWhiteSpace(codeTo))
        {
            // Report with no code filter at all - keep all the cost centers.
            legacyValues["allCostCenters"] = true;
            // An empty id list is written alongside the all-flag so the key is always present.
            legacyValues["costCenterFIDs"] = Array.Empty<int>();
            return;
        }

        // costCenterCodes is dropped without being resolved; only the from/to pair feeds the id
        // list.
        legacyValues["costCenterFIDs"] = context.ResolveCostCenterIds(codeFrom, codeTo, projectsOnly);
        legacyValues["allCostCenters"] = false;
    }
}
