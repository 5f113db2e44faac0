using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Presets.Migration;

/// <summary>
/// Resolves cross-tenant references that a legacy preset entry stores only as resource codes
/// (cost center code strings, party numbers, chart-of-accounts item codes).
/// </summary>
public interface ILegacyPresetMigrationContext
{
	/// <summary>
	/// Resolves cost center code range to internal cost center ids.
	/// </summary>
	int[] ResolveCostCenterIds(string codeFrom, string codeTo, bool projectsOnly);

	/// <summary>
	/// Resolves party number range to party ids.
	/// </summary>
	int[] ResolvePartyNumbers(int numberFrom, int numberTo);

	/// <summary>
	/// Resolves account code range to chart-of-accounts item codes.
	/// </summary>
	string[] ResolveCoaTreeItemCodes(object accCodeFromRaw, object accCodeToRaw);
}
