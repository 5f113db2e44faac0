/*
 * Lists legacy report map entries and tries to map a legacy report id to a default report id.
 */
namespace Obbenix.Reporting.Application.Features.Migrations;

public interface ILegacyReportMap {
	IReadOnlyList<LegacyReportMapEntry> Entries { get; }
	bool TryResolve(Guid legacyReportId, out Guid defaultReportId);
}
