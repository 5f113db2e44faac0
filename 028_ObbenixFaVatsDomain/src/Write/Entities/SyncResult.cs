/*
 * Carries the outcome of one synchronization step, built through Ok and Fail, with an optional
 * newest absorbed posting date on success.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Fa.Vats.Domain.Write.Entities;

public abstract record SyncResult(int Position, bool Success, string Message, ModifyDate? NewestPostingAbsorbed = null)
{
    public static SyncResult Ok(int position, ModifyDate? newestPostingAbsorbed = null) =>
        new OkResult(position, newestPostingAbsorbed);

    public static SyncResult Fail(string message) =>
        new FailedResult(message);

    private sealed record OkResult(int Position, ModifyDate? NewestPostingAbsorbed)
        : SyncResult(Position, true, string.Empty, NewestPostingAbsorbed);

    /// <summary>
    /// Failures report position -1 and no posting date, so callers must check Success before using
    /// Position.
    /// </summary>
    private sealed record FailedResult(string Message)
        : SyncResult(-1, false, Message);
}
