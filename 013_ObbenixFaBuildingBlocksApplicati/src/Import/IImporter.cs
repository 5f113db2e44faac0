/*
 * Contract for importing a tenant's data from a DataSet, given a dictionary of imported ids.
 */
using System.Data;
namespace Obbenix.Fa.BuildingBlocks.Application.Import;

public interface IImporter
{
    public Task ImportToDataSet(Guid tenantId, DataSet ds,
        ImportedIdsDictionary importedIdsDictionary,
        CancellationToken cancellationToken);
}
