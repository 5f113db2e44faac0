using System.Data;

namespace Obbenix.Fa.BuildingBlocks.Application.Import;

/// <summary>
/// Interface für Module, die Daten importieren.
/// </summary>
public interface IModuleDataImporter : IModuleDataInfo
{
    /// <summary>
    /// The ids dictionary is shared across modules, so modules imported later can resolve
    /// references to earlier ones.
    /// </summary>
    Task Import(Guid tenantId, DataSet dataSet,
        ImportedIdsDictionary importedIdsDictionary,
        CancellationToken cancellationToken);
}
