using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;

/// <summary>
/// Saves changes to an underlying database without relying on EF change tracking.
/// </summary>
public interface IBulkSaver
{
    /// <summary>
    /// Saves changes to an underlying database.
    /// No change tracking is done on the database layer, the state of each model/entity must be manually computed
    /// before calling this method and provided to the database.
    /// </summary>
    public Task SaveChangesAsync(CancellationToken cancellationToken);
}
