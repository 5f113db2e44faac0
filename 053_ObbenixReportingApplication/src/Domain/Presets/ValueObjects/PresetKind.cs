/*
 * Distinguishes report presets from job presets; the values start at 1, so 0 matches no member.
 */
namespace Obbenix.Reporting.Application.Domain.Presets.ValueObjects;

public enum PresetKind
{
	Report = 1,
	Job = 2,
}
