/*
 * Wraps a private tracker named MasterDB. Activate stores the connection string and marks it
 * available, which releases WaitUntilAvailableAsync waiters; until then, reading ConnectionString
 * throws.
 */
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
namespace Obbenix.Fa.BuildingBlocks.Application.Infrastructure;

public class MasterDbInfo :  IMasterDbInfo, IDisposable
{
    private readonly AvailabilityTracker _innerTracker;

    private string _connectionString;

    public MasterDbInfo(ILogger logger)
    {
        ArgumentNullException.ThrowIfNull(logger);
        _innerTracker = new AvailabilityTracker("MasterDB", logger);
    }
    
    /// <summary>
    /// A repeat call replaces the string, but SetAvailable is then a no-op, so nothing is logged or
    /// woken again.
    /// </summary>
    public void Activate(string connectionString)
    {
        _connectionString = connectionString;
        _innerTracker.SetAvailable();
    }

    public string ConnectionString => _innerTracker.IsAvailable ? _connectionString : throw new InvalidOperationException("Master DB is not available.");

    public void Dispose()
    {
        _innerTracker.Dispose();
    }

    public Task WaitUntilAvailableAsync(CancellationToken ct = default)
    {
        return _innerTracker.WaitUntilAvailableAsync(ct);
    }
}
