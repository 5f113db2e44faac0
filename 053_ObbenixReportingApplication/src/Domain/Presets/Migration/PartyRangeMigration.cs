namespace Obbenix.Reporting.Application.Domain.Presets.Migration;

// Migrates a partyNumFrom/partyNumTo pair: 0/0 → "all parties" (allParties=true, no partner
// restriction), otherwise the INCLUSIVE list of partner numbers from the legacy master data.
internal static class PartyRangeMigration
{
    /// <summary>
    /// Mutates legacyValues in place, replacing the two range keys with allParties and
    /// partyNumbers.
    /// </summary>
    public static void Apply(IDictionary<string, object?> legacyValues, ILegacyPresetMigrationContext context)
    {
        // A missing or null key reads as 0, which means an open bound.
        int partyFrom = ReadInt(legacyValues, "partyNumFrom");
        int partyTo = ReadInt(legacyValues, "partyNumTo");

        // The old keys are removed before the new ones are written.
        legacyValues.Remove("partyNumFrom");
        legacyValues.Remove("partyNumTo");

        // Only when both bounds are 0 is the preset unrestricted; one bound of 0 still resolves
        // through master data.
        if (partyFrom == 0 && partyTo == 0)
        {
            legacyValues["allParties"] = true;
            legacyValues["partyNumbers"] = Array.Empty<int>();
        }
        else
        {
            legacyValues["partyNumbers"] = context.ResolvePartyNumbers(partyFrom, partyTo);
            legacyValues["allParties"] = false;
        }
    }

    private static int ReadInt(IDictionary<string, object?> values, string key)
    {
        return values.TryGetValue(key, out object? value) && value != null
            ? Convert.ToInt32(value)
            : 0;
    }
}
