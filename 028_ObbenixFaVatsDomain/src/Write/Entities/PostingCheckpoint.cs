/*
 * Tracks a tenant's posting-sync checkpoint: an integer position, state, error, last run time and
 * newest absorbed posting date. Update folds a sync result in and reports whether another run is
 * needed. Reset rewinds to zero, and failures record an error but keep the position.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Write.Entities;

public class PostingCheckpoint
{
    public TenantId TenantId { get; init; }
    public int Value { get; private set; }
    public ErrorMessage Error { get; private set; }
    public CheckPointState State { get; private set; }
    public ModifyDate ModifyDate { get; private set; }
    public ModifyDate LastPostingModifyDate { get; private set; }

    private PostingCheckpoint()
    {
    }

    public static PostingCheckpoint Create(TenantId tenantId, ModifyDate modifyDate)
    {
        return new PostingCheckpoint
        {
            TenantId = tenantId,
            Value = 0,
            Error = ErrorMessage.Empty,
            State = CheckPointState.Initialized,
            ModifyDate = modifyDate,
            LastPostingModifyDate = ModifyDate.MinValue
        };
    }

    public static PostingCheckpoint Create(
        TenantId tenantId,
        int value,
        ErrorMessage error,
        CheckPointState state,
        ModifyDate modifyDate,
        ModifyDate lastPostingModifyDate)
    {
        return new PostingCheckpoint
        {
            TenantId = tenantId,
            Value = value,
            Error = error,
            State = state,
            ModifyDate = modifyDate,
            LastPostingModifyDate = lastPostingModifyDate
        };
    }

    /// <summary>
    /// Returns true while the position still advances, and false once a run reports the same
    /// position or on any failure. For example, Value 10 with Position 15 gives Synchronizing,
    /// Value 15 and true; a later Position 15 gives Synchronized and false.
    /// </summary>
    public bool Update(SyncResult result, ModifyDate ranAt)
    {
        if (!result.Success)
        {
            return Fail(ErrorMessage.FromResult(result), ranAt);
        }

        // A position behind the stored value is refused, and Value stays unchanged.
        if (result.Position < Value)
        {
            return Fail(ErrorMessage.Fail("Checkpoint is ahead of given date"), ranAt);
        }

        // State is decided before Value is overwritten; after the assignment the comparison would
        // always be equal.
        State = result.Position == Value ? CheckPointState.Synchronized : CheckPointState.Synchronizing;
        Value = result.Position;
        Error = ErrorMessage.Empty;
        ModifyDate = ranAt;

        // Only advances: a missing or older newest posting leaves the stored date as it is.
        if (result.NewestPostingAbsorbed is { } newestPosting && newestPosting.Value > LastPostingModifyDate.Value)
        {
            LastPostingModifyDate = newestPosting;
        }

        return State != CheckPointState.Synchronized;
    }

    public void Reset(ModifyDate ranAt)
    {
        Value = 0;
        State = CheckPointState.Resetting;
        Error = ErrorMessage.Empty;
        ModifyDate = ranAt;
        LastPostingModifyDate = ModifyDate.MinValue;
    }

    public void MarkResetFailed(ErrorMessage errorMessage, ModifyDate ranAt)
    {
        Fail(errorMessage, ranAt);
    }

    /// <summary>
    /// Value and LastPostingModifyDate are left untouched, so the last good position survives a
    /// failure.
    /// </summary>
    private bool Fail(ErrorMessage errorMessage, ModifyDate modifyDate)
    {
        State = CheckPointState.Failed;
        Error = errorMessage;
        ModifyDate = modifyDate;
        return false;
    }
}
