/*
 * Describes a database by id and connection string, with its availability state and an async wait
 * until available.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;
public interface IDatabaseInfo
{
    string Id { get; }
    string ConnectionString { get; }
    bool IsAvailable { get; }
    string? UnavailableReason { get; }
    public Task WaitUntilAvailableAsync(CancellationToken ct = default);
}
