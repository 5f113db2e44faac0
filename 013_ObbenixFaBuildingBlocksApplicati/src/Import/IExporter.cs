/*
 * Contract for writing one tenant's data into a supplied DataSet under export settings.
 */
using System.Data;

namespace Obbenix.Fa.BuildingBlocks.Application.Import;

public interface IExporter
{
    public Task ExportToDataSet(Guid tenantId, DataSet ds, ModuleExportSettings settings, CancellationToken cancellationToken);
}
