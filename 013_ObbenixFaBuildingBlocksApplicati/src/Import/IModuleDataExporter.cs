using System.Data;

namespace Obbenix.Fa.BuildingBlocks.Application.Import;

/// <summary>
/// Interface für Module, die Daten exportieren
/// </summary>
public interface IModuleDataExporter : IModuleDataInfo
{
    /// <summary>
    /// Returns a new DataSet holding the module's data for the tenant.
    /// </summary>
    Task<DataSet> Export(Guid tenantId, ModuleExportSettings settings, CancellationToken cancellationToken);
}
