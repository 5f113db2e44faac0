/*
 * Connection string of the master database, plus an async wait until it is available.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;
public interface IMasterDbInfo
{
    string ConnectionString { get; }
    public Task WaitUntilAvailableAsync(CancellationToken ct = default);
}
