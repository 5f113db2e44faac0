/*
 * Carries the export options and, for each entity kind, maps from old IDs to new IDs during
 * import.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Import;

public record ImportedIdsDictionary(
    IDictionary<int, int> AccountIds,
    IDictionary<int, int> CoaTreeViewIds,
    IDictionary<int, int> CostCenterIds,
    IDictionary<Guid, Guid> VatReportIds,
    IDictionary<Guid, Guid> TransactionIds);
public record ModuleExportSettings(
    DateTime? MandalinkDateUntil,
    bool NewTenantFromTemplate = false)
{
    /// <summary>
    /// Sets no date limit and leaves NewTenantFromTemplate false.
    /// </summary>
    public static ModuleExportSettings FullExport { get; } = new ModuleExportSettings(MandalinkDateUntil: null);
}
