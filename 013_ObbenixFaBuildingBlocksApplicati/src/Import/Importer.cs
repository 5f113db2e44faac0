/*
 * Splits an imported DataSet by module name and passes each module's tables to its importer. All
 * importers run at the same time.
 */
using System.Data;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.BuildingBlocks.Application.Import;

public class Importer : IImporter
{
    private IEnumerable<IModuleDataImporter> _importers;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    public Importer(IEnumerable<IModuleDataImporter> importers, 
        ITenantDbRegistry tenantDbRegistry)
    {
        _importers = importers;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task ImportToDataSet(Guid tenantId, DataSet ds, ImportedIdsDictionary importedIdsDictionary, CancellationToken cancellationToken)
    {
        await Task.WhenAll(_importers.Select(async x =>
        {
            var moduleDs = DataSetHelper.Extract(ds, x.ModuleName);
            // A module with no prefixed tables is skipped without touching the tenant database.
            if (moduleDs.Tables.Count > 0)
            {
                var dbInfo = _tenantDbRegistry.GetTenantRegistration(tenantId).DbInfo;
                // Each importer waits for the tenant database to become available. WaitAsync
                // throws TimeoutException after Const.WAIT_DB_READY_SEC seconds, or stops on
                // cancellation.
                await dbInfo.WaitUntilAvailableAsync(cancellationToken)
                    .WaitAsync(TimeSpan.FromSeconds(Const.WAIT_DB_READY_SEC), cancellationToken);

                await x.Import(tenantId, moduleDs, importedIdsDictionary, cancellationToken);
            }
        }));
    }
}
