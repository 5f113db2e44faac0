/*
 * Tracks whether one named resource is available, starting as unavailable, with all state read and
 * written under a single lock. SetAvailable completes a shared ready task that
 * WaitUntilAvailableAsync hands to waiters. SetUnavailable swaps in a fresh token source and ready
 * task, then cancels the old token outside the lock. Both setters return early when the state does
 * not change, so logging and signalling happen only on real transitions.
 */
using Microsoft.Extensions.Logging;

namespace Obbenix.Fa.BuildingBlocks.Application.Infrastructure;

public class AvailabilityTracker : IDisposable
{
    private readonly string _resourceName;
    private readonly ILogger _logger;
    private readonly object _gate = new();

    /// <summary>
    /// Handed out through CancellationToken and replaced on each change to unavailable, so tokens
    /// taken earlier are cancelled exactly once at that change.
    /// </summary>
    private CancellationTokenSource _cts;
    /// <summary>
    /// Completed by SetAvailable and replaced only on going unavailable, so waiters arriving after
    /// that block until the next SetAvailable.
    /// </summary>
    private TaskCompletionSource<bool> _readyTcs;
    private AvailabilityState _state;
    private string _unavailableReason;

    private bool _disposed;

    public AvailabilityTracker(string resourceName, ILogger logger)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(resourceName);
        ArgumentNullException.ThrowIfNull(logger);

        _resourceName = resourceName.Trim();
        _logger = logger;
        _cts = new CancellationTokenSource();
        _readyTcs = NewReadyTcs();
        // not available at start
        _state = AvailabilityState.Unavailable;
    }

    public enum AvailabilityState
    {
        Unavailable,
        Available,
    }

    public AvailabilityState State
    {
        get
        {
            lock(_gate)
            {
                return _state;
            }
        }
    }
    public bool IsAvailable => State is AvailabilityState.Available;
    public CancellationToken CancellationToken
    {
        get
        {
            lock(_gate)
            {
                return _cts.Token; 
            }
        }
    }
    public string UnavailableReason
    {
        get
        {
            lock(_gate)
            {
                return _unavailableReason;
            }
        }
    }
    
    /// <summary>
    /// Only stores the reason and leaves the state unchanged; SetAvailable resets it to null.
    /// </summary>
    public void RecordInitializationFailure(string reason)
    {
        lock(_gate)
        {
            _unavailableReason = reason;
        }
    }

    public void SetUnavailable()
    {
        CancellationTokenSource toDispose = null;

        lock(_gate)
        {
            if (_state is AvailabilityState.Unavailable) return;
            
            _state = AvailabilityState.Unavailable;

            // The old source is cancelled after the lock is released, so callbacks registered on
            // its token never run while _gate is held.
            toDispose = _cts;
            _cts = new CancellationTokenSource();
            _readyTcs = NewReadyTcs();
        }

        _logger.LogInformation("{Resource} became unavailable.", _resourceName);           
        
        try
        {
            toDispose?.Cancel();
        }
        finally
        {
            toDispose?.Dispose();
        }
    }
    public void SetAvailable()
    {
        TaskCompletionSource<bool> toComplete = null;

        lock(_gate)
        {
            if (_state is AvailabilityState.Available) return;

            _state = AvailabilityState.Available;
            _unavailableReason = null;
            toComplete = _readyTcs;
        }

        _logger.LogInformation("{Resource} became available.", _resourceName);

        toComplete.TrySetResult(true);
    }
    
    public void Cancel()
    {
        SetUnavailable();
    }

    public Task WaitUntilAvailableAsync(CancellationToken ct = default)
    {
        Task readyTask;

        lock(_gate)
        {
            if (_state is AvailabilityState.Available) return Task.CompletedTask;
            readyTask = _readyTcs.Task;
        }

        // A default token cannot cancel, so the shared task is returned as is; otherwise WaitAsync
        // ends only this caller's wait and leaves the ready task pending.
        if (!ct.CanBeCanceled) return readyTask;

        return readyTask.WaitAsync(ct);
    }
    
    public void Dispose()
    {
        if (_disposed) return;
        _disposed = true;

        lock(_gate)
        {
            _cts.Cancel();
            _cts.Dispose();
        }
    }

    private static TaskCompletionSource<bool> NewReadyTcs()
        => new(TaskCreationOptions.RunContinuationsAsynchronously);

}
