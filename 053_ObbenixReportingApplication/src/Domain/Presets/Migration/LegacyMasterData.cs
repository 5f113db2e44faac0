/*
 * Holds the legacy master data lists that LegacyPresetMigrationContext queries during preset
 * migration.
 */
namespace Obbenix.Reporting.Application.Domain.Presets.Migration;

public record LegacyMasterData(
    IReadOnlyList<LegacyCostCenter> CostCenters,
    IReadOnlyList<int> PartyNumbers,
    IReadOnlyList<LegacyAccountCoaItem> AccountCoaItems);
