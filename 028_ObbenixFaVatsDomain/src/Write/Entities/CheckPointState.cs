/*
 * Models a checkpoint's lifecycle as a closed set of five shared state instances, each pairing a
 * numeric code with its name; FromId maps a stored code back to the matching instance, so callers
 * can compare against the static fields.
 */
using System;

namespace Obbenix.Fa.Vats.Domain.Write.Entities;

public abstract record CheckPointState(int Id, string Name)
{
    public static readonly CheckPointState Initialized = new InitializedState();
    public static readonly CheckPointState Synchronizing = new SynchronizingState();
    public static readonly CheckPointState Synchronized = new SynchronizedState();
    public static readonly CheckPointState Failed = new FailedState();
    public static readonly CheckPointState Resetting = new ResettingState();

    /// <summary>
    /// Unknown codes, such as 0 or 6, throw rather than falling back to a default, so an unmapped
    /// stored code surfaces immediately.
    /// </summary>
    public static CheckPointState FromId(int id) => id switch
    {
        1 => Initialized,
        2 => Synchronizing,
        3 => Synchronized,
        4 => Failed,
        5 => Resetting,
        _ => throw new ArgumentOutOfRangeException(nameof(id), id, "Unknown CheckPointState code")
    };

    private sealed record InitializedState() : CheckPointState(1, nameof(Initialized));
    private sealed record SynchronizingState() : CheckPointState(2, nameof(Synchronizing));
    private sealed record SynchronizedState() : CheckPointState(3, nameof(Synchronized));
    private sealed record FailedState() : CheckPointState(4, nameof(Failed));
    private sealed record ResettingState() : CheckPointState(5, nameof(Resetting));
}
