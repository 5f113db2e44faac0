/*
 * Runs every module exporter at the same time for one tenant and merges each result into the
 * caller's DataSet under that exporter's module name.
 */
using System.Data;

namespace Obbenix.Fa.BuildingBlocks.Application.Import;

public class Exporter : IExporter
{
    private readonly IEnumerable<IModuleDataExporter> _exporters;

    public Exporter(IEnumerable<IModuleDataExporter> exporters)
    {
        _exporters = exporters;
    }

    public async Task ExportToDataSet(Guid tenantId, DataSet ds, ModuleExportSettings settings, CancellationToken cancellationToken)
    {
        var tasks = _exporters.Select(async e =>
        {
            var newDs = await e.Export(tenantId, settings, cancellationToken);
            return (Ds: newDs, e.ModuleName);
        }).ToList();

        await Task.WhenAll(tasks);

        // Merging starts only after all exports finish and runs one at a time, in exporter order,
        // because DataSet does not support concurrent writes.
        foreach (var task in tasks)
            DataSetHelper.Merge(ds, task.Result.Ds, task.Result.ModuleName);
    }
}
